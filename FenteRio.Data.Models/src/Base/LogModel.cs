/*
 * A log file's name together with its whole contents as one string.
 */
namespace FenteRio.Data.Models.Base
{
    namespace LogModel
    {
        public class LogFile
        {
            public string FileName { get; set; }
            public string Data { get; set; }
        }     
    }
}
