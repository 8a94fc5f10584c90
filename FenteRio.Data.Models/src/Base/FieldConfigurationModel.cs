/*
 * One field's name, alternate name and on/off flag, with no logic.
 */
namespace FenteRio.Data.Models.Base
{
    namespace FieldConfigurationModel
    {
        public class FieldConfiguration
        {
            public string Name { get; set; }
            public string AltName { get; set; }
            public bool Enabled { get; set; }
        }
    }
}
