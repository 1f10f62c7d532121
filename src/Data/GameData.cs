using System.Collections.Generic;

namespace EuroManager.Presentation.WebPortal.GameViewer.Data
{
    /// <summary>
    /// Represents all the game information that is available
    /// </summary>
    public class GameData
    {
        /// <summary>
        /// Goals for team 1
        /// </summary>
        public int Score1 { get; set; }
        /// <summary>
        /// Goals for team 2
        /// </summary>
        public int Score2 { get; set; }

        /// <summary>
        /// Number of frames of the game
        /// </summary>
        public int FrameCount { get; set; }
        /// <summary>
        /// Frames per second of the game
        /// </summary>
        public int Fps { get; set; }

        /// <summary>
        /// Frames per second of the ball
        /// </summary>
        public int BallFps { get; set; }
        /// <summary>
        /// Frames per second of the players
        /// </summary>
        public int PlayerFps { get; set; }

        /// <summary>
        /// List of clock updates
        /// </summary>
        public int[] TimeUpdates { get; set; }
        /// <summary>
        /// List of score for team 1 updates
        /// </summary>
        public int[] Score1Updates { get; set; }
        /// <summary>
        /// List of score for team 2 updates
        /// </summary>
        public int[] Score2Updates { get; set; }

        /// <summary>
        /// The location of the ball
        /// </summary>
        public BallData Ball { get; set; }
        /// <summary>
        /// The locations of the players
        /// </summary>
        public PlayerData[] Players { get; set; }

        /// <summary>
        /// The times for highlights
        /// </summary>
        public HighlightData[] Highlights { get; set; }
    }
}
