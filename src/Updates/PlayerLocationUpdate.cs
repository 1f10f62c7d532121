/*
 * Moves one player between two sampled positions and facings. It blends them by the fraction of
 * the current frame that has elapsed, like the ball update does, and writes X, Y and Angle to the
 * Player model.
 */
using System;
using EuroManager.Presentation.WebPortal.GameViewer.Models;

namespace EuroManager.Presentation.WebPortal.GameViewer.Updates
{
    /// <summary>
    /// Updates the location of a player
    /// </summary>
    public class PlayerLocationUpdate : IGameUpdate
    {
        private Player player;
        private float frameTime;
        private float x1;
        private float y1;
        private float x2;
        private float y2;
        private float angle1;
        private float angle2;
        /// <summary>
        /// -1 makes the first Perform write even at time 0, because a repeated time is skipped.
        /// </summary>
        private float previousTime = -1;

        public PlayerLocationUpdate(Player player, float frameTime, 
            float x1, float y1, float x2, float y2, float angle1, float angle2)
        {
            this.player = player;

            this.frameTime = frameTime;

            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
            this.angle1 = angle1;
            this.angle2 = angle2;
        }

        public void Perform(float elapsedTime)
        {
            if (elapsedTime != previousTime)
            {
                previousTime = elapsedTime;

                int frame = (int)(elapsedTime / frameTime);
                // With frameTime 0.04 and elapsedTime 0.05, frame is 1 and weight is 0.25.
                float weight = (elapsedTime - frame * frameTime) / frameTime;

                player.X = InterpolateLocation(x1, x2, weight);
                player.Y = InterpolateLocation(y1, y2, weight);

                player.Angle = InterpolateAngle(angle1, angle2, weight);
            }
        }
        
        public void Revert(float elapsedTime)
        {
            Perform(elapsedTime);
        }

        private float InterpolateLocation(float location1, float location2, float weight)
        {
            return (1 - weight) * location1 + weight * location2;
        }

        private float InterpolateAngle(float angle1, float angle2, float weight)
        {
            // Angles are in degrees within -180..180. When the two differ by more than 180, the
            // negative one is raised by 360 so the blend turns the short way. For example, 170 to
            // -170 becomes 170 to 190, and weight 0.75 gives 185.
            bool swapped = Math.Abs(angle1 - angle2) > 180;
            if (swapped)
            {
                if (angle1 < 0)
                {
                    angle1 += 360;
                }
                else
                {
                    angle2 += 360;
                }
            }

            var result = (1 - weight) * angle1 + weight * angle2;
            // A blend above 180 is wrapped back into the negative half, so 185 becomes -175.
            return result > 180 ? result - 360 : result;
        }
    }
}
