/*
 * Holds one player's kit number, role, interpolated position and facing for data binding. Number
 * and role are fixed when the player is built. X, Y and Angle are written by location updates and
 * raise PropertyChanged only when the value actually changes.
 */
using EuroManager.Presentation.WebPortal.GameViewer.Data;

namespace EuroManager.Presentation.WebPortal.GameViewer.Models
{
    /// <summary>
    /// The model for a player
    /// </summary>
    public class Player : PresentationModel
    {
        private PlayerType _playerType;
        private int _number;

        private float x = 0;
        private float y = 0;
        private float angle = 0;

        public Player(GameTeam team, int number)
        {
            Number = number;
            
            // The role comes from the number and team alone. Number 1 is the goalkeeper on any
            // side, any other Team1 player is Defence, and any other player of a different team is
            // Attack. For example, Team1 number 7 gets Defence, and Team2 number 7 gets Attack.
            if (number == 1)
            {
                PlayerType = PlayerType.Goalkeeper;
            }
            else if (team == GameTeam.Team1)
            {
                PlayerType = PlayerType.Defence;
            }
            else
            {
                PlayerType = PlayerType.Attack;
            }
        }

        /// <summary>
        /// Type of the player
        /// </summary>
        public PlayerType PlayerType
        {
            get { return _playerType; }
            // The private setters keep the role and number fixed after construction, and they
            // raise no change notification.
            private set { _playerType = value; }
        }

        /// <summary>
        /// Number of the player
        /// </summary>
        public int Number
        {
            get { return _number; }
            private set { _number = value; }
        }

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

        /// <summary>
        /// Direction where the player is looking at
        /// </summary>
        public float Angle
        {
            get
            {
                return angle;
            }

            set
            {
                // The angle comparison is exact, so a turn from 179.9 to -180 counts as a change
                // even though both point almost the same way.
                if (angle != value)
                {
                    angle = value;
                    RaisePropertyChanged("Angle");
                }
            }
        }
    }
}
