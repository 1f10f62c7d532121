// Stand-in for the code that Silverlight's build makes from a .xaml file: InitializeComponent
// loads the class's XAML from the assembly's resources and reads its buttons alone. Bindings,
// converters and drawing are the renderer's, which is not rebuilt.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        private static readonly XNamespace presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private static readonly XNamespace xaml = "http://schemas.microsoft.com/winfx/2006/xaml";
        private static readonly Regex binding = new Regex(@"^\{Binding\s+(?:Path=)?(\w+)\s*\}$");

        /// <summary>
        /// Registers each Button by its x:Name, hooks its Click to the component's method of that
        /// name and binds its Command. Throws for a missing or malformed file or another x:Class.
        /// </summary>
        public static void Load(object component)
        {
            Type type = component.GetType();
            string resource = type.FullName + ".xaml";
            XDocument document;
            using (Stream stream = type.Assembly.GetManifestResourceStream(resource))
            {
                if (stream == null)
                {
                    throw new FileNotFoundException("No XAML resource for " + type.FullName, resource);
                }

                document = XDocument.Load(stream);
            }

            string xamlClass = (string)document.Root.Attribute(xaml + "Class");
            if (xamlClass != type.FullName)
            {
                throw new InvalidOperationException(resource + " has x:Class " + xamlClass);
            }

            foreach (XElement element in document.Descendants(presentation + "Button"))
            {
                var button = new Button();
                var page = (FrameworkElement)component;
                string name = (string)element.Attribute(xaml + "Name");
                if (name != null)
                {
                    page.RegisterName(name, button);
                }

                string click = (string)element.Attribute("Click");
                if (click != null)
                {
                    MethodInfo method = type.GetMethod(click, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    button.Click += (RoutedEventHandler)Delegate.CreateDelegate(typeof(RoutedEventHandler), component, method);
                }

                Match command = binding.Match((string)element.Attribute("Command") ?? string.Empty);
                if (command.Success)
                {
                    button.BindCommand(page, command.Groups[1].Value);
                }
            }
        }
    }
}
