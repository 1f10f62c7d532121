namespace EuroManager.Presentation.WebPortal.GameViewer.Models
{
    /// <summary>
    /// Controls the speed of the game
    /// </summary>
    public interface ISpeedController
    {
        /// <summary>
        /// Speed of the game, 1 being normal
        /// </summary>
        float Speed { get; set; }
    }
}
