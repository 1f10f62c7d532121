// Stand-in for the Silverlight 5 browser plug-in, which does not run here: the calls with which
// a host (the example, the tests) starts the application, shows frames and clicks buttons.
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

namespace System.Windows
{
    public static class PluginHost
    {
        /// <summary>
        /// Raises the application's Startup with the web page's start-up parameters
        /// </summary>
        public static void Start(Application application, IDictionary<string, string> initParams)
        {
            Run(() => application.RaiseStartup(new StartupEventArgs(initParams)));
        }

        /// <summary>
        /// Raises CompositionTarget.Rendering, as for one displayed frame
        /// </summary>
        public static void RaiseRendering()
        {
            Run(CompositionTarget.RaiseRendering);
        }

        public static void Click(Button button)
        {
            Run(button.RaiseClick);
        }

        /// <summary>
        /// Hands an exception to Application.UnhandledException, throws it on unless Handled, then
        /// runs what the dispatcher queued
        /// </summary>
        private static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                var args = new ApplicationUnhandledExceptionEventArgs(exception);
                Application.Current.RaiseUnhandledException(args);
                if (!args.Handled)
                {
                    throw;
                }
            }
            finally
            {
                Deployment.Current.Dispatcher.RunQueued();
            }
        }
    }
}
