// Stand-in for the Silverlight 5 runtime and the browser that hosts it, which do not run here:
// the few members of the page, the display and XAML's support that the viewer calls.
using System;
using System.Windows.Data;

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        private static readonly HtmlWindow window = new HtmlWindow();

        public static HtmlWindow Window
        {
            get { return window; }
        }
    }

    /// <summary>
    /// The browser window
    /// </summary>
    public class HtmlWindow
    {
        internal HtmlWindow()
        {
        }

        /// <summary>
        /// Writes the script to standard error, where a browser would show the script's error
        /// </summary>
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

namespace System.Windows.Media
{
    /// <summary>
    /// The display, which raises Rendering once a frame
    /// </summary>
    public static class CompositionTarget
    {
        public static event EventHandler Rendering;

        internal static void RaiseRendering()
        {
            if (Rendering != null)
            {
                Rendering(null, EventArgs.Empty);
            }
        }
    }
}

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture);
    }
}

namespace System.Windows.Markup
{
    /// <summary>
    /// Names the property that a XAML element's content sets
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}

// Imported by the viewer and never used.
namespace System.Windows.Documents { }
namespace System.Windows.Ink { }
namespace System.Windows.Media.Animation { }
