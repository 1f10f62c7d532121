/*
 * Applies a playback speed to a speed controller only once. The first Perform sets the speed,
 * later calls do nothing, and Revert leaves the speed unchanged.
 */
using EuroManager.Presentation.WebPortal.GameViewer.Models;

namespace EuroManager.Presentation.WebPortal.GameViewer.Updates
{
    /// <summary>
    /// Updates the speed of the game
    /// </summary>
    public class SpeedUpdate : IGameUpdate
    {
        private ISpeedController speedController;
        private float speed;
        /// <summary>
        /// This flag never resets, so passing the update again, even after going backwards, does
        /// not reapply the speed.
        /// </summary>
        private bool performed = false;

        public SpeedUpdate(ISpeedController speedController, float speed)
        {
            this.speedController = speedController;
            this.speed = speed;
        }

        public void Perform(float elapsedTime)
        {
            if (!this.performed)
            {
                this.performed = true;

                speedController.Speed = speed;
            }
        }

        public void Revert(float elapsedTime)
        {
        }
    }
}
