/*
 * Pairs a match value (For) with a result (Use) for the select converter. Both are stored as
 * dependency properties so they can be set or bound in XAML, and Use is the content property, so
 * element content fills it.
 */
using System.Windows;
using System.Windows.Markup;

namespace EuroManager.Presentation.WebPortal.GameViewer.Utilities
{
    /// <summary>
    /// Reperesents an option for a select converter/template selector
    /// </summary>
    [ContentProperty("Use")]
    public sealed class SelectOption : DependencyObject
    {
        public SelectOption()
        {
        }

        public object For
        {
            get { return GetValue(ForProperty); }
            set { SetValue(ForProperty, value); }
        }

        public object Use
        {
            get { return GetValue(UseProperty); }
            set { SetValue(UseProperty, value); }
        }

        /// <summary>
        /// Both properties default to null, and the select converter treats an option whose For is
        /// null as the match for null input.
        /// </summary>
        public static readonly DependencyProperty ForProperty =
            DependencyProperty.Register("For", typeof(object), typeof(SelectOption),
            new PropertyMetadata(null)); // null is the value for values-types, and means 'not specified'.

        public static readonly DependencyProperty UseProperty =
            DependencyProperty.Register("Use", typeof(object), typeof(SelectOption),
            new PropertyMetadata(null));
    }
}
