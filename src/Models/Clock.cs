using System;

namespace EuroManager.Presentation.WebPortal.GameViewer.Models
{
    /// <summary>
    /// The model for the clock
    /// </summary>
    public class Clock : PresentationModel
    {
        /// <summary>
        /// Minutes and Seconds are derived from Time and kept here only so separate controls can
        /// bind to them.
        /// </summary>
        private TimeSpan time = TimeSpan.Zero;
        private int minutes = 0;
        private int seconds = 0;

        /// <summary>
        /// The current time
        /// </summary>
        public TimeSpan Time
        {
            get
            {
                return time;
            }

            set
            {
                if (time != value)
                {
                    this.time = value;
                    RaisePropertyChanged("Time");

                    // Update the minutes and seconds as they might showed by individual controls
                    Minutes = (int)time.TotalMinutes;
                    Seconds = time.Seconds;
                }
            }
        }

        /// <summary>
        /// The minutes for the time
        /// </summary>
        public int Minutes
        {
            get
            {
                return minutes;
            }

            private set
            {
                // The change check avoids redundant notifications while only the seconds tick.
                if (minutes != value)
                {
                    minutes = value;
                    RaisePropertyChanged("Minutes");
                }
            }
        }

        /// <summary>
        /// The seconds for the time
        /// </summary>
        public int Seconds
        {
            get
            {
                return seconds;
            }

            private set
            {
                if (seconds != value)
                {
                    seconds = value;
                    RaisePropertyChanged("Seconds");
                }
            }
        }
    }
}
