namespace FenteRio.Data.Models.Base
{
    /// <summary>
    /// Holds only a description string for an exception type.
    /// </summary>
    public class ExceptionTypeModel
    {
        public class ExceptionType
        {
            public string cDescription { get; set; }
        }
    }
}
