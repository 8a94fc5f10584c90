/*
 * Checks how DataResponse types read and write the JSON wire form. Error codes travel as integers,
 * and one code can be read under each of its enum names.
 */
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.WebApiModel;
using Newtonsoft.Json;
using Xunit;

namespace FenteRio.Tests.DataModels
{
    public class DataResponseWireTests
    {
        [Fact]
        public void ListResponseReadsItsRowsAndItsErrorCodeUnderEverySpelling()
        {
            string json = "{\"_interfaceID\":205,\"_errorCode\":203,\"_errorDescription\":\"\",\"DataList\":[{\"iGroupValueSeq\":7,\"iGroupNumber\":2,\"cGroupValue\":\"A1\"}]}";

            var response = JsonConvert.DeserializeObject<DataResponseList<GroupValue>>(json);

            // Code 203 equals EXPIRED_AUTHTOKEN, TokenExpired and AuthorisationTokenExpired alike,
            // and the ErrorCode property reads the same value as _errorCode.
            Assert.Equal(ErrorCodes.EXPIRED_AUTHTOKEN, response._errorCode);
            Assert.Equal(ErrorCodes.TokenExpired, response.ErrorCode);
            Assert.Equal(ErrorCodes.AuthorisationTokenExpired, response._errorCode);
            Assert.Equal(Interfaces.GROUP, response._interfaceID);
            // Count and Data both reflect the one row in DataList.
            Assert.Equal(1, response.Count);
            Assert.Equal("A1", response.Data[0].cGroupValue);
        }

        [Fact]
        public void WrappedDataTravelsAsSuccessWithIntegerCodes()
        {
            // Wrapping a value with the data constructor marks the response as success, which is
            // written as the integer 1, not as a name.
            string json = JsonConvert.SerializeObject(new DataResponse<int>(5));

            Assert.Contains("\"_errorCode\":1,", json);
            Assert.Equal(ErrorCodes.Success, JsonConvert.DeserializeObject<DataResponse<int>>(json)._errorCode);
        }
    }
}
