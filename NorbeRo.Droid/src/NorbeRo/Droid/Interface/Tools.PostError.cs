namespace NorbeRo.Droid.Interface
{
    public partial class Tools
    {
        /// <summary>
        /// The calls in this folder write Tools.PostError, which inside NorbeRo.Droid.Interface
        /// names this class rather than the shared data access's Tools. The error goes to the
        /// shared PostError, as the rest of the head reports its errors.
        /// </summary>
        public static void PostError(System.Exception exception, string message = "")
        {
            FenteRio.DataAccess.Tools.PostError(exception, message);
        }
    }
}
