/*
 * Extends the base compensation information model with six preformatted text properties, such as
 * the amount with its salary unit and a last-modified message. All of them are plain settable
 * strings with no logic.
 */
using System;
using FenteRio.Data.Models.Base;

namespace FenteRio.Data.Models
{
    
    namespace CompensationInformationModel
    {

        //Custom Compensation Info model for the mobile app, uses inheritance
        public class CompensationInformation : Base.CompensationInformationModel.CompensationInformation
        {
            public String AmountWithSalaryUnit { get; set; }

            public String CompPlanPayGradeMessage { get; set; }

            public String PayPeriodDescription { get; set; }

            public String ShiftDescription { get; set; }

            public String SalaryTypeDescription { get; set; }

            public String LastModifiedMessage { get; set; }
        }
    }
}
