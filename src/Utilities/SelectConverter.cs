using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace EuroManager.Presentation.WebPortal.GameViewer.Utilities
{
    /// <summary>
    /// Converts data using a list of options
    /// </summary>
    [ContentProperty("Options")]
    public class SelectConverter : IValueConverter
    {
        public SelectConverter()
            : this(new SelectOptionCollection())
        {
        }

        public SelectConverter(SelectOptionCollection cases)
        {
            Options = cases;
        }

        /// <summary>
        /// List of options for converting
        /// </summary>
        public SelectOptionCollection Options
        {
            get;
            private set;
        }

        /// <summary>
        /// Default value when an appropriate option is not found
        /// </summary>
        public object Default
        {
            get;
            set;
        }

        /// <summary>
        /// Converts a value based on the options
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // For null input, the first option whose For is null wins and its Use is returned, or
            // Default where no option has a null For.
            if (value == null)
            {
                return Options.Where(x => x.For == null).Select(x => x.Use).DefaultIfEmpty(Default).First();
            }
            else
            {
                // Options are tried in order and the first match wins. A string pair that differs
                // falls through to the conversion check below.
                foreach (var option in Options.Where(x => x.For != null))
                {
                    string str1 = value as string;
                    string str2 = option.For as string;
                    if (str1 != null && str2 != null)
                    {
                        if (str1 == str2)
                        {
                            return option.Use;
                        }
                    }

                    object another = option.For;
                    // Option keys written in XAML arrive as strings, so they are converted to the
                    // input's type before Equals is called.
                    if (TryConvert(culture, value, ref another))
                    {
                        if (value.Equals(another))
                        {
                            return option.Use;
                        }
                    }
                }

                return Default;
            }
        }

        /// <summary>
        /// Not supported
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Performs convertions between data of options and data of the input
        /// </summary>
        private static bool TryConvert(System.Globalization.CultureInfo culture, object value1, ref object value2)
        {
            // A key that fails to convert throws rather than returning false: Enum.Parse on an
            // unknown name, or ChangeType on an unparseable string.
            Type t1 = value1.GetType();
            Type t2 = value2.GetType();
            if (t1 == t2)
            {
                return true;
            }
            else if (t1.IsEnum)
            {
                // Enum names are matched case-insensitively, so "goalkeeper" matches Goalkeeper.
                value2 = Enum.Parse(t1, value2.ToString(), true);
                return true;
            }
            else
            {
                IConvertible c1 = value1 as IConvertible;
                IConvertible c2 = value2 as IConvertible;
                if (c1 != null && c2 != null)
                {
                    value2 = System.Convert.ChangeType(value2, t1, culture);
                    return true;
                }
            }

            return false;
        }
    }
}
