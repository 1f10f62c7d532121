namespace EuroManager.Presentation.WebPortal.GameViewer.Updates
{
    /// <summary>
    /// A change to the models that a frame applies, and takes back when rewinding
    /// </summary>
    public interface IGameUpdate
    {
        /// <summary>
        /// Applies the update at the given match time
        /// </summary>
        void Perform(float elapsedTime);

        /// <summary>
        /// Takes the update back at the given match time
        /// </summary>
        void Revert(float elapsedTime);
    }
}
