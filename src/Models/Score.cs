/*
 * Holds the two teams' goal counts for data binding. Score updates write to it when they are
 * performed and when they are reverted.
 */
namespace EuroManager.Presentation.WebPortal.GameViewer.Models
{
    /// <summary>
    /// The model for the score
    /// </summary>
    public class Score : PresentationModel
    {
        private int score1 = 0;
        private int score2 = 0;

        /// <summary>
        /// Team 1 goals
        /// </summary>
        public int Score1
        {
            get
            {
                return score1;
            }

            // Unlike the other models, these setters raise PropertyChanged on every assignment,
            // even when the count stays the same.
            set
            {
                score1 = value;
                RaisePropertyChanged("Score1");
            }
        }

        /// <summary>
        /// Team 2 goals
        /// </summary>
        public int Score2
        {
            get
            {
                return score2;
            }

            set
            {
                score2 = value;
                RaisePropertyChanged("Score2");
            }
        }
    }
}
