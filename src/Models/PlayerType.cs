namespace EuroManager.Presentation.WebPortal.GameViewer.Models
{
    /// <summary>
    /// Type of a player
    /// </summary>
    public enum PlayerType
    {
        Goalkeeper,
        Defence,
        Attack
    }
}
