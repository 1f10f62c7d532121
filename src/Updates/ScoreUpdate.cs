/*
 * Sets one team's goal count to a recorded value when performed, and to one less when reverted.
 * Revert therefore assumes that the update marks a single goal.
 */
using EuroManager.Presentation.WebPortal.GameViewer.Data;
using EuroManager.Presentation.WebPortal.GameViewer.Models;

namespace EuroManager.Presentation.WebPortal.GameViewer.Updates
{
    public class ScoreUpdate : IGameUpdate
    {
        private Score score;
        private GameTeam team;
        private int value;

        public ScoreUpdate(Score score, GameTeam team, int value)
        {
            this.score = score;
            this.team = team;
            this.value = value;
        }

        public void Perform(float elapsedTime)
        {
            // Any team other than Team1 writes Score2.
            if (team == GameTeam.Team1)
            {
                score.Score1 = value;
            }
            else
            {
                score.Score2 = value;
            }
        }

        public void Revert(float elapsedTime)
        {
            if (team == GameTeam.Team1)
            {
                // Reverting the update that set a score of 2 restores a score of 1.
                score.Score1 = value - 1;
            }
            else
            {
                score.Score2 = value - 1;
            }
        }
    }
}
