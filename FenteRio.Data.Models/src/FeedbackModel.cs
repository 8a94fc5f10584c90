/*
 * Holds one feedback entry and builds two display lines: author and date, or recipient and date.
 * Each date uses the current culture's short date pattern.
 */
using System;


namespace FenteRio.Data.Models
{
    namespace FeedbackModel
    {

        #region Feedback    
        public class Feedback
        {
            public string Content { get; set; }

            public string Author { get; set; }

            public string For { get; set; }

            public DateTime Date { get; set; }

            public string AuthorAndDate { get { return Author + " - " + Date.ToString("d"); } }

            public string ForAndDate { get { return For + ", " + Date.ToString("d"); } }
        }
        #endregion Feedback
    }
}
