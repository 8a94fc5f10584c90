/*
 * Enroll-employee page whose constructor only builds its XAML-declared controls; it sets no
 * binding context and attaches no handlers.
 */
using Xamarin.Forms;
using CommonUI;
using FenteRio.ViewModels;
using FenteRio.Models;
using CommonUI.ViewModels;
using Newtonsoft.Json.Linq;
using ZXing;
using PortableResources.Resources;
using Xamarin.Forms.Maps;
using CommonUI.Controls;
using ZXing.Mobile;

namespace FenteRio.Views
{
    public partial class EnrollEmployeeView : ContentPage
    {
        public EnrollEmployeeView()
        {
            InitializeComponent();
        }
    }
}
