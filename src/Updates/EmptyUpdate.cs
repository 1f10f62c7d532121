/*
 * An update that changes nothing when it is performed or reverted.
 */
namespace EuroManager.Presentation.WebPortal.GameViewer.Updates
{
    public class EmptyUpdate : IGameUpdate
    {
        public void Perform(float elapsedTime)
        {
        }

        public void Revert(float elapsedTime)
        {
        }
    }
}
