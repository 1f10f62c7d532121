/*
 * Two one-way binding converters for booleans. One inverts the value, and the other maps true to
 * Visible and false to Collapsed. Both throw NotSupportedException when a binding tries to convert
 * back.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace EuroManager.Presentation.WebPortal.GameViewer.Utilities
{
    public class NegateConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed bool. A null or any other type makes the cast throw.
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }

    public class BoolToVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Collapsed removes the element from layout instead of keeping its space.
            return (bool)value ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
