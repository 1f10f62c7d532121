/*
 * Moves the ball between two sampled positions. For a playback time, it takes the fraction of the
 * current frame that has elapsed and blends the start and end coordinates linearly into the Ball
 * model.
 */
using EuroManager.Presentation.WebPortal.GameViewer.Models;

namespace EuroManager.Presentation.WebPortal.GameViewer.Updates
{
    /// <summary>
    /// Updates the location of the ball
    /// </summary>
    public class BallLocationUpdate : IGameUpdate
    {
        private Ball ball;
        private float frameTime;
        private float x1;
        private float y1;
        private float x2;
        private float y2;
        /// <summary>
        /// -1 makes the first Perform write even at time 0, because a repeated time is skipped.
        /// </summary>
        private float previousTime = -1;

        public BallLocationUpdate(Ball ball, float frameTime, float x1, float y1, float x2, float y2)
        {
            this.ball = ball;

            this.frameTime = frameTime;

            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
        }

        public void Perform(float elapsedTime)
        {
            if (elapsedTime != previousTime)
            {
                previousTime = elapsedTime;

                // The weight is 0 at the start of a frame and rises toward 1 at its end. With
                // frameTime 0.04 and elapsedTime 0.1, frame is 2 and weight is (0.1 - 0.08) / 0.04
                // = 0.5.
                int frame = (int)(elapsedTime / frameTime);
                float weight = (elapsedTime - frame * frameTime) / frameTime;

                ball.X = InterpolateLocation(x1, x2, weight);
                ball.Y = InterpolateLocation(y1, y2, weight);
            }
        }

        /// <summary>
        /// Reverting recomputes from the given time, so moving backwards lands on the same position
        /// as playing forward to that time.
        /// </summary>
        public void Revert(float elapsedTime)
        {
            Perform(elapsedTime);
        }

        private float InterpolateLocation(float location1, float location2, float weight)
        {
            return (1 - weight) * location1 + weight * location2;
        }
    }
}
