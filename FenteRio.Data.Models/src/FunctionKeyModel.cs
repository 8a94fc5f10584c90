namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of FunctionKeyModel: each type inherits its base model.
    /// </summary>
    namespace FunctionKeyModel
    {
        public class FunctionKey : Base.FunctionKeyModel.FunctionKey
        {
            /// <summary>
            /// Copies every property of the base shape the server sends into this row.
            /// </summary>
            public void ConvertedFromBase(Base.FunctionKeyModel.FunctionKey pBase)
            {
                foreach (System.Reflection.PropertyInfo prop in typeof(Base.FunctionKeyModel.FunctionKey).GetProperties())
                {
                    if (prop.CanRead && prop.CanWrite && prop.GetIndexParameters().Length == 0)
                    {
                        prop.SetValue(this, prop.GetValue(pBase));
                    }
                }
            }
        }

        public class SubFunctionKey : Base.FunctionKeyModel.SubFunctionKey
        {
        }

        public class MobileFunctionKey : Base.FunctionKeyModel.MobileFunctionKey
        {
        }
    }
}
