namespace EuroManager.Presentation.WebPortal.GameViewer.Data
{
    /// <summary>
    /// Represents data for a game highlight
    /// </summary>
    public class HighlightData
    {
        /// <summary>
        /// Frame that the highlight starts
        /// </summary>
        public int StartFrame { get; set; }

        /// <summary>
        /// Frame that the highlight ends
        /// </summary>
        public int EndFrame { get; set; }
    }
}
