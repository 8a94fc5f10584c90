/*
 * Function key definitions. Each FunctionKey carries its code, order, template, pay code, image
 * and per-input prompt settings, and MobileFunctionKey groups keys into User, Employee and Sub
 * collections. The ObservableCollection containers raise notifications when items are added or
 * removed. Edits to a key's own properties raise none, since these classes do not implement
 * INotifyPropertyChanged.
 */
using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace FenteRio.Data.Models.Base
{
    namespace FunctionKeyModel
    {
        public class FunctionKey
        {
            public int iFunctionKeySeq { get; set; }
            public int iAccessSeq { get; set; }
            public int nCode { get; set; }
            public string cDescription { get; set; }
            /// <summary>
            /// cOrder is a string, so any sort on it compares text: "10" orders before "9".
            /// </summary>
            public string cOrder { get; set; }
            public int iFunctionKeyTemplateID { get; set; }
            public string cGroupNumbers { get; set; }
            public int nTemplateType { get; set; }
            public int nEmployeeKeyType { get; set; }
            public int nPayCode { get; set; }
            public string cImage { get; set; }

            /// <summary>
            /// Each capture option comes as a flag plus its message text, for good quantity, scrap
            /// quantity and reason code. The message is kept even when its flag is false.
            /// </summary>
            public bool lQtyGood { get; set; }
            public string cQtyGoodMsg { get; set; }
            public bool lQtyScrap { get; set; }
            public string cQtyScrapMsg { get; set; }

            public bool lReasonCode { get; set; }
            public string cReasonCodeMsg { get; set; }
            /// <summary>
            /// The twenty numbered group prompts, cGroupMsg1 to cGroupMsg20, are separate
            /// properties rather than a collection, so code that walks them has to name each one.
            /// </summary>
            public string cGroupMsg1 { get; set; }
            public string cGroupMsg2 { get; set; }
            public string cGroupMsg3 { get; set; }
            public string cGroupMsg4 { get; set; }
            public string cGroupMsg5 { get; set; }
            public string cGroupMsg6 { get; set; }
            public string cGroupMsg7 { get; set; }
            public string cGroupMsg8 { get; set; }
            public string cGroupMsg9 { get; set; }
            public string cGroupMsg10 { get; set; }
            public string cGroupMsg11 { get; set; }
            public string cGroupMsg12 { get; set; }
            public string cGroupMsg13 { get; set; }
            public string cGroupMsg14 { get; set; }
            public string cGroupMsg15 { get; set; }
            public string cGroupMsg16 { get; set; }
            public string cGroupMsg17 { get; set; }
            public string cGroupMsg18 { get; set; }
            public string cGroupMsg19 { get; set; }
            public string cGroupMsg20 { get; set; }
            public string cGroupValues { get; set; }
            public string FunckeyLanguage { get; set; }
            public string MFKINFO { get; set; }
            public bool IsBaseOnPayCodeSchedule { get; set; }
            public bool IsEnableNote { get; set; }
            public bool IsSubmitRule { get; set; }
            public string cKEYICON { get; set; }
            public bool IsDetectMissingPunch { get; set; }
            public int nEmployeeInputType { get; set; }
            public bool lEnableTemperatureCheck { get; set; }
            public string cAccessGroup { get; set; }

            // Members the data access and the app read and set.
            public int nFunctionKeyIDEnum { get; set; }
        }

        /// <summary>
        /// A sub key has only a code, a description and an order, with none of FunctionKey's prompt
        /// or template settings.
        /// </summary>
        public class SubFunctionKey
        {
            public int nCode { get; set; }
            public string cDescription { get; set; }
            public string cOrder { get; set; }
        }

        /// <summary>
        /// Each of the three collections is null until assigned.
        /// </summary>
        public class MobileFunctionKey
        {
            public ObservableCollection<FunctionKey> User { get; set; }
            public ObservableCollection<FunctionKey> Employee { get; set; }
            public ObservableCollection<SubFunctionKey> Sub { get; set; }
        }
    }
}
