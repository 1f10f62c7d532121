namespace EuroManager.Presentation.WebPortal.GameViewer.Data
{
    /// <summary>
    /// One of the two teams of a game
    /// </summary>
    public enum GameTeam
    {
        Team1,
        Team2
    }
}
