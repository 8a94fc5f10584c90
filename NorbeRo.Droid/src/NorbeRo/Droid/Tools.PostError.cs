namespace NorbeRo.Droid
{
    public partial class Tools
    {
        /// <summary>
        /// The head's calls write Tools.PostError, which inside NorbeRo.Droid names this class
        /// rather than the shared data access's Tools. The error goes to the shared PostError, as
        /// Tools.cs itself reports its errors.
        /// </summary>
        public static void PostError(System.Exception exception, string message = "")
        {
            FenteRio.DataAccess.Tools.PostError(exception, message);
        }
    }
}
