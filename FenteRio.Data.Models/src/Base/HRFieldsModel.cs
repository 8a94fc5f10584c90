/*
 * Wraps a list of HRField entries. HRField has the same three members as FieldConfiguration but is
 * a separate nested type, so values must be copied between the two.
 */
using System.Collections.Generic;

namespace FenteRio.Data.Models.Base
{
    namespace HRFieldsModel
    {
        public class HRFields
        {
            public List<HRField> FieldConfigurations { get; set; }

            public class HRField
            {
                public string Name { get; set; }
                public string AltName { get; set; }
                public bool Enabled { get; set; }
            }
        }
    }
}
