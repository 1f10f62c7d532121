/*
 * Turns a pitch coordinate into a screen offset. It scales pitch units, which span Size across, to
 * image pixels, which span ImageSize, then adds Margin and subtracts the binding parameter.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace EuroManager.Presentation.WebPortal.GameViewer.Utilities
{
    public class PitchLocationConverter : IValueConverter
    {
        private double size;
        private int imageSize;
        private int margin;
        
        public double Size
        {
            get { return size; }
            set { size = value; }
        }

        public int ImageSize
        {
            get { return imageSize; }
            set { imageSize = value; }
        }

        public int Margin
        {
            get { return margin; }
            set { margin = value; }
        }

        /// <summary>
        /// Converts a pitch coordinate of a ball or player to a screen position
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // With Margin 10, ImageSize 500, Size 100 and parameter 5, a value of 50 gives 10 + 50
            // * 500 / 100 - 5 = 255. The value must be a boxed float. The result is a double, and
            // a null parameter counts as 0.
            return Margin + (float)value * ImageSize / Size - System.Convert.ToInt32(parameter);
        }

        /// <summary>
        /// Not supported
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
