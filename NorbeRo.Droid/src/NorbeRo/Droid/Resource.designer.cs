#pragma warning disable 1591

namespace NorbeRo.Droid
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.0.0.73")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public partial class Drawable
		{
			// aapt resource value: 0x7F070000
			public const int Check = 2131165184;
			// aapt resource value: 0x7F070001
			public const int Close = 2131165185;
			// aapt resource value: 0x7F070002
			public const int fingerprint = 2131165186;
			// aapt resource value: 0x7F070003
			public const int ic_action_back = 2131165187;
			// aapt resource value: 0x7F070004
			public const int ic_fingerprint = 2131165188;
			// aapt resource value: 0x7F070005
			public const int PunchwithBeacon = 2131165189;
			// aapt resource value: 0x7F070006
			public const int retry = 2131165190;

			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Drawable()
			{
			}
		}

		public partial class Style
		{
			// aapt resource value: 0x7F0F0000
			public const int CustomActionBarTheme = 2131689472;
			// aapt resource value: 0x7F0F0001
			public const int CustomAppTheme = 2131689473;

			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Style()
			{
			}
		}
	}
}
#pragma warning restore 1591
