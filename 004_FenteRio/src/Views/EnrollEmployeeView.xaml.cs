using Xamarin.Forms;
using SkiaSharp.Views.Forms;
using SkiaSharp;
using CommonUI;
using InTouchDataAccess.Models.Core;
using FenteRio.ViewModels;
using FenteRio.Models;
using CommonUI.ViewModels;
using Newtonsoft.Json.Linq;
using ZXing;
using ZXing.Net.Mobile.Forms;
using CommonUI.Extensions;
using PortableResources.Resources;
using Xamarin.Forms.Maps;
using CommonUI.Controls;
using ZXing.Common;
using ZXing.Mobile;
using ZXing.Mobile.Sample;
using ZXing.QrCode.Internal;

namespace FenteRio.Views
{
    public partial class EnrollEmployeeView : ContentPage
    {
        /// <summary>
        /// Only loads the XAML. No binding context, view model or message subscriptions are set up
        /// here.
        /// </summary>
        public EnrollEmployeeView()
        {
            InitializeComponent();
        }
    }
}
