namespace FenteRio.Data.Models.Base
{
    /// <summary>
    /// Container class for payroll visibility options.
    /// </summary>
    namespace PayrollUserOptionsModel
    {
        /// <summary>
        /// Flags that show or hide each payroll screen.
        /// </summary>
        public class PayrollUserOptions
        {
            /// <summary>
            /// PayInformation
            /// </summary>
            public bool PayInformation { get; set; }

            /// <summary>
            /// PayRateDetail
            /// </summary>
            private string PayRateDetail { get; set; }

            /// <summary>
            /// ShowManualCheck
            /// </summary>
            private bool ShowManualCheck { get; set; }

            /// <summary>
            /// PayStubs
            /// </summary>
            public bool PayStubs { get; set; }

            /// <summary>
            /// TaxWithholding
            /// </summary>
            public bool TaxWithholding { get; set; }

            /// <summary>
            /// DDIInformation
            /// </summary>
            public bool DDIInformation { get; set; }

            /// <summary>
            /// Basic Information
            /// </summary>
            public bool BasicInformation { get; set; }

            /// <summary>
            /// Employee Status
            /// </summary>
            public string Status { get; set; }
        }

        /// <summary>
        /// Account-level options, separate from the per-user screen flags.
        /// </summary>
        public class PayrollAccountOptions
        {
            public bool onlineOnlyW2 { get; set; }
        }
    }
}
