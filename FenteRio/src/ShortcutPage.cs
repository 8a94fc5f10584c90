namespace FenteRio
{
    /// <summary>
    /// The page an app shortcut asks for at start-up (App.ShortcutPage holds its value; 0 = none).
    /// </summary>
    public enum ShortcutPage
    {
        None = 0,
        Punch = 1
    }
}
