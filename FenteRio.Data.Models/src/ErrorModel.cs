using FenteRio.Data.Models.Base;
using System;
using System.Security;
using System.Security.Permissions;

namespace FenteRio.Data.Models
{
    #region boilerplate
    
    /// <summary>
    /// Container only; SerializableException adds nothing to its base type.
    /// </summary>
    namespace ErrorModel
    {
        //Custom Serializable Exception model for the mobile app, uses inheritance
        public class SerializableException : Base.ErrorModel.SerializableException
        {
        }
    }
    #endregion
}
