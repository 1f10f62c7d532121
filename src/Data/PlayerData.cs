namespace EuroManager.Presentation.WebPortal.GameViewer.Data
{
    /// <summary>
    /// Represents a player and his locations
    /// </summary>
    public class PlayerData
    {
        /// <summary>
        /// Team of the player
        /// </summary>
        public GameTeam Team { get; set; }

        /// <summary>
        /// Number of the player
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// X-coordinate of the player
        /// </summary>
        public float[] X { get; set; }

        /// <summary>
        /// Y-coordinate of the player
        /// </summary>
        public float[] Y { get; set; }

        /// <summary>
        /// Direction where the player is looking at
        /// </summary>
        public float[] Angle { get; set; }
    }
}
