namespace EuroManager.Presentation.WebPortal.GameViewer.Data
{
    /// <summary>
    /// Represents a location of the ball
    /// </summary>
    public class BallData
    {
        /// <summary>
        /// X-coordinate of the ball
        /// </summary>
        public float[] X { get; set; }

        /// <summary>
        /// Y-coordinate of the ball
        /// </summary>
        public float[] Y { get; set; }
    }
}
