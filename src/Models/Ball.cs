/*
 * Holds the ball's current pitch position for data binding. Each setter raises PropertyChanged
 * only when the value really changes, so repeated writes of the same interpolated position cause
 * no extra refresh.
 */
namespace EuroManager.Presentation.WebPortal.GameViewer.Models
{
    /// <summary>
    /// The model for the ball
    /// </summary>
    public class Ball : PresentationModel
    {
        private float x = 0;
        private float y = 0;

        /// <summary>
        /// X coordinate
        /// </summary>
        public float X
        {
            get
            {
                return x;
            }

            set
            {
                // The float comparison is exact, so any change, however small, is raised.
                if (x != value)
                {
                    x = value;
                    RaisePropertyChanged("X");
                }
            }
        }

        /// <summary>
        /// Y coordinate
        /// </summary>
        public float Y
        {
            get
            {
                return y;
            }

            set
            {
                if (y != value)
                {
                    y = value;
                    RaisePropertyChanged("Y");
                }
            }
        }
    }
}
