/*
 * A generic row made of an ID string and up to seven string columns, with no base type and no
 * constructor logic.
 */
namespace FenteRio.Data.Models
{
	namespace AdminConsoleModel
	{
		public class DataContentList
		{
			public string ID { get; set; }
			public string Col1 { get; set; }
			public string Col2 { get; set; }
			public string Col3 { get; set; }
			public string Col4 { get; set; }
			public string Col5 { get; set; }
			public string Col6 { get; set; }
			public string Col7 { get; set; }
		}
	}
}
