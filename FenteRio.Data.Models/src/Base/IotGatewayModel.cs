/*
 * Wi-Fi settings stored as plain get/set pairs over backing fields, with no validation in any
 * setter.
 */
namespace FenteRio.Data.Models.Base
{
    namespace IotGatewayModel
    {
        public class WIFIInfo
        {
            /// <summary>
            /// The string fields start as empty strings, so a new object returns "" rather than
            /// null. The setters still accept null, after which the getter returns null.
            /// </summary>
            private string _SSID = "";
            private string _Name = "";
            /// <summary>
            /// _CipherType defaults to 0; its values are not interpreted anywhere in this class.
            /// </summary>
            private int _CipherType;
            private string _Credential = "";
            /// <summary>
            /// IPAddress is a free string with no format check.
            /// </summary>
            private string _IPAddress = "";

            public string SSID
            {
                get
                {
                    return _SSID;
                }
                set
                {
                    _SSID = value;
                }
            }

            public string Name
            {
                get
                {
                    return _Name;
                }
                set
                {
                    _Name = value;
                }
            }

            public int CipherType
            {
                get
                {
                    return _CipherType;
                }
                set
                {
                    _CipherType = value;
                }
            }

            public string Credential
            {
                get
                {
                    return _Credential;
                }
                set
                {
                    _Credential = value;
                }
            }

            public string IPAddress
            {
                get
                {
                    return _IPAddress;
                }
                set
                {
                    _IPAddress = value;
                }
            }
        }
    }
}
