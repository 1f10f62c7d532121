/*
 * Checks the page's value converters directly, setting their properties in code and calling
 * Convert with the invariant culture and no binding.
 */
using System.Globalization;
using System.Windows;
using EuroManager.Presentation.WebPortal.GameViewer.Models;
using EuroManager.Presentation.WebPortal.GameViewer.Utilities;
using Xunit;

namespace EuroManager.Presentation.WebPortal.GameViewer.Tests
{
    /// <summary>
    /// The converters, set as MainPage.xaml sets them
    /// </summary>
    public class ConverterTests
    {
        [Fact]
        public void PitchLocationConverterScalesAndCentres()
        {
            // 52.5 is half of Size 105, the pitch's middle; with Margin 10, ImageSize 600 and the
            // parameter "8" the test expects the double 302.0.
            var converter = new PitchLocationConverter { Margin = 10, ImageSize = 600, Size = 105 };
            Assert.Equal(302.0, converter.Convert(52.5f, typeof(double), "8", CultureInfo.InvariantCulture));
        }

        [Fact]
        public void SelectConverterMatchesEnumNamesAndNullElseDefault()
        {
            // Default is what the test expects back when no option matches.
            var converter = new SelectConverter { Default = "none" };
            converter.Options.Add("Defence", "blue");
            converter.Options.Add("goalkeeper", "yellow");
            // The key "goalkeeper" matches PlayerType.Goalkeeper, so the test requires matching an
            // enum's name regardless of case; Attack has no key and falls to Default.
            Assert.Equal("yellow", converter.Convert(PlayerType.Goalkeeper, typeof(object), null, CultureInfo.InvariantCulture));
            Assert.Equal("none", converter.Convert(PlayerType.Attack, typeof(object), null, CultureInfo.InvariantCulture));

            // Null without a null key gives Default; once a null key exists, null selects it.
            Assert.Equal("none", converter.Convert(null, typeof(object), null, CultureInfo.InvariantCulture));
            converter.Options.Add(null, "empty");
            Assert.Equal("empty", converter.Convert(null, typeof(object), null, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void BoolConvertersNegateAndShow()
        {
            // Both converters are called with plain bools, as a binding would pass them.
            Assert.Equal(false, new NegateConverter().Convert(true, typeof(bool), null, CultureInfo.InvariantCulture));
            var visibility = new BoolToVisibilityConverter();
            Assert.Equal(Visibility.Visible, visibility.Convert(true, typeof(Visibility), null, CultureInfo.InvariantCulture));
            Assert.Equal(Visibility.Collapsed, visibility.Convert(false, typeof(Visibility), null, CultureInfo.InvariantCulture));
        }
    }
}
