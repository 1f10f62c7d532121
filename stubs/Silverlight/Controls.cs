// Stand-in for the Silverlight 5 runtime, which does not run here: the elements that the viewer
// and its XAML use. Nothing is drawn; that is the renderer's part, which is not rebuilt.
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace System.Windows
{
    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    /// <summary>
    /// An element that the plug-in can show
    /// </summary>
    public class UIElement : DependencyObject
    {
    }

    /// <summary>
    /// An element with a data context and named elements in its XAML
    /// </summary>
    public class FrameworkElement : UIElement
    {
        private readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public object DataContext { get; set; }

        /// <summary>
        /// Returns the element of this name in the XAML that this element loaded, or null
        /// </summary>
        public object FindName(string name)
        {
            object element;
            return names.TryGetValue(name, out element) ? element : null;
        }

        internal void RegisterName(string name, object element)
        {
            names.Add(name, element);
        }
    }
}

namespace System.Windows.Controls
{
    /// <summary>
    /// A page or control made from XAML
    /// </summary>
    public class UserControl : FrameworkElement
    {
        /// <summary>
        /// Loads the control's XAML, as the code that Silverlight's build makes from it does
        /// </summary>
        protected void InitializeComponent()
        {
            XamlLoader.Load(this);
        }
    }

    /// <summary>
    /// A button: a click raises Click, then executes Command
    /// </summary>
    public class Button : FrameworkElement
    {
        private FrameworkElement page;
        private string commandPath;

        public event RoutedEventHandler Click;

        public ICommand Command { get; set; }

        /// <summary>
        /// Binds Command to a property of the page's DataContext, read when the button is clicked
        /// </summary>
        internal void BindCommand(FrameworkElement page, string path)
        {
            this.page = page;
            this.commandPath = path;
        }

        internal void RaiseClick()
        {
            if (Click != null)
            {
                Click(this, new RoutedEventArgs());
            }

            if (commandPath != null)
            {
                object context = page.DataContext;
                Command = (ICommand)context.GetType().GetProperty(commandPath).GetValue(context, null);
            }

            if (Command != null && Command.CanExecute(null))
            {
                Command.Execute(null);
            }
        }
    }
}
