using System.ComponentModel;

namespace EuroManager.Presentation.WebPortal.GameViewer.Models
{
    /// <summary>
    /// The data model for both the model and view-model in MVVM
    /// </summary>
    public class PresentationModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Implements the INotifyPropertyChanged interface
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event of this PresentationModel
        /// </summary>
        protected void RaisePropertyChanged(string name)
        {
            // The null check avoids a NullReferenceException when no binding or other listener has
            // subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
