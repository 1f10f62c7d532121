/*
 * Sets the Clock model to a fixed game time when performed, and to one second earlier when
 * reverted.
 */
using System;
using EuroManager.Presentation.WebPortal.GameViewer.Models;

namespace EuroManager.Presentation.WebPortal.GameViewer.Updates
{
    public class ClockUpdate : IGameUpdate
    {
        private Clock clock;
        private TimeSpan time;

        public ClockUpdate(Clock clock, TimeSpan time)
        {
            this.clock = clock;
            this.time = time;
        }

        public void Perform(float elapsedTime)
        {
            clock.Time = time;
        }

        public void Revert(float elapsedTime)
        {
            // Reverting an update for 1:00 shows 0:59.
            clock.Time = time - TimeSpan.FromSeconds(1);
        }
    }
}
