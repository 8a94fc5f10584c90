namespace FenteRio.Droid.Renderers
{
    /// <summary>
    /// MainActivity calls Init at start-up beside the other libraries' Init calls. No calendar
    /// control of the shared app has a renderer in this head, so there is nothing to set up.
    /// </summary>
    public static class NOVACalendar
    {
        public static void Init()
        {
        }
    }
}
