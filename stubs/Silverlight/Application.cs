// Stand-in for the Silverlight 5 runtime, which does not run here: the members of the
// application object that the viewer calls. PluginHost plays the browser plug-in that drives it.
using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace System.Windows
{
    /// <summary>
    /// The running application; the plug-in raises its events
    /// </summary>
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        /// <summary>
        /// The application that was created last
        /// </summary>
        public static Application Current { get; private set; }

        /// <summary>
        /// The element that the plug-in shows
        /// </summary>
        public UIElement RootVisual { get; set; }

        public event EventHandler<StartupEventArgs> Startup;

        /// <summary>
        /// The page is never closed here, so Exit is never raised and keeps no handler.
        /// </summary>
        public event EventHandler Exit
        {
            add { }
            remove { }
        }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// Loads the application's XAML, as the code that Silverlight's build makes from it does
        /// </summary>
        protected void InitializeComponent()
        {
            XamlLoader.Load(this);
        }

        internal void RaiseStartup(StartupEventArgs e)
        {
            if (Startup != null)
            {
                Startup(this, e);
            }
        }

        internal void RaiseUnhandledException(ApplicationUnhandledExceptionEventArgs e)
        {
            if (UnhandledException != null)
            {
                UnhandledException(this, e);
            }
        }
    }

    /// <summary>
    /// The start-up parameters that the web page passed to the plug-in
    /// </summary>
    public class StartupEventArgs : EventArgs
    {
        internal StartupEventArgs(IDictionary<string, string> initParams)
        {
            InitParams = initParams;
        }

        public IDictionary<string, string> InitParams { get; private set; }
    }

    /// <summary>
    /// An exception that the application's code did not catch
    /// </summary>
    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        internal ApplicationUnhandledExceptionEventArgs(Exception exceptionObject)
        {
            ExceptionObject = exceptionObject;
        }

        public Exception ExceptionObject { get; set; }

        /// <summary>
        /// When left false, the plug-in throws the exception on
        /// </summary>
        public bool Handled { get; set; }
    }

    /// <summary>
    /// The application's deployment, which holds the dispatcher
    /// </summary>
    public class Deployment
    {
        private static readonly Deployment current = new Deployment();

        private Deployment()
        {
            Dispatcher = new Dispatcher();
        }

        public static Deployment Current
        {
            get { return current; }
        }

        public Dispatcher Dispatcher { get; private set; }
    }
}

namespace System.Windows.Threading
{
    /// <summary>
    /// Queues actions that the plug-in runs after the event that it is raising
    /// </summary>
    public class Dispatcher
    {
        private readonly Queue<Action> queue = new Queue<Action>();

        internal Dispatcher()
        {
        }

        public void BeginInvoke(Action action)
        {
            queue.Enqueue(action);
        }

        internal void RunQueued()
        {
            while (queue.Count > 0)
            {
                queue.Dequeue()();
            }
        }
    }
}
