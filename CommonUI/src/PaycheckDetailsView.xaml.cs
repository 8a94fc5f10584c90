/*
 * Shows one paycheck, picked by its sequence number, as a page with a donut chart. Each time the
 * page appears, it loads that paycheck through the view model and updates the app title unless the
 * menu flag is set. It then subscribes to the offline-punch upload messages and rebuilds the chart
 * from the view model's chart data. When the page disappears, it unsubscribes and clears
 * PageShownUp.
 */
using System;
using System.Collections.Generic;
using Microcharts;
using CommonUI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microcharts.Forms;
using FenteRio.Data.Models;
using SkiaSharp;
using PortableResources.Resources;

namespace CommonUI.Views
{
   [XamlCompilation(XamlCompilationOptions.Compile)]
   public partial class PaycheckDetailsView : ContentPage
   {
      #region Private properties

      PaycheckDetailsViewModel _viewModel;
      /// <summary>
      /// True only between an Appearing and the next Disappearing event.
      /// </summary>
      public bool PageShownUp = false;
      private int _payCheckSeq;
      #endregion

      #region Ctor
      /// <summary>
      /// pIsMainPage is true when the page is the app's main page (the Pay home page).
      /// </summary>
      public PaycheckDetailsView(int pPaycheckSeq, bool pIsMainPage) : this(pPaycheckSeq)
      {
         // The chained single-argument constructor has already run, so the menu is added to a
         // fully set-up page.
         if (pIsMainPage)
            MainMenu.AddTo(this);
      }

      public PaycheckDetailsView(int pPaycheckSeq)
      {
         InitializeComponent();
         _viewModel = new PaycheckDetailsViewModel(Navigation);
         if (_viewModel.GetDeviceOSType() == FenteRio.Data.Enumerations.DeviceOSType.iOS)
            NavigationPage.SetHasNavigationBar(this, false);
         Title = AppResources.Paychecks;
         BindingContext = _viewModel;
         // Kept so that every Appearing reloads this same paycheck.
         _payCheckSeq = pPaycheckSeq;

         #region Events
         this.Appearing += async (sender, e) =>
         {
            _viewModel.MenuTitle = this.Title;
            await _viewModel.LoadData(_payCheckSeq);
            // EntryFromMenu works as a one-shot flag: when set, the title load is skipped and the
            // flag is cleared, so the next appearance loads the title.
            if (!App.EntryFromMenu)
            {
               App.LoadTitle(this.Title);
            }
            else
            {
               App.EntryFromMenu = false;
            }
            // Runs on every appearance and is paired with the unsubscribe in Disappearing, so the
            // handlers are never registered twice.
            SubscribeMessages();
            PageShownUp = true;
            _viewModel.SetHamburgerOrBackVisibility(this);
            List<ChartEntry> entries = new List<ChartEntry>();

            // Runs after LoadData is awaited, so ChartData holds the loaded paycheck; each color
            // string goes through SKColor.Parse.
            foreach (PayChartDataModel item in _viewModel.ChartData)
            {
               entries.Add(new ChartEntry((float)item.Value) { Label = item.Name, ValueLabel = item.PercentageValue, Color = SKColor.Parse(item.Color), ValueLabelColor = SKColor.Parse(item.Color), TextColor = SKColor.Parse(((Color)App.MergedDictionary["DefaultText"]).ToHex()) });
            }
            // A new chart replaces the old one on each appearance.
            chartView.Chart = new DonutChart()
            {
               Entries = entries,
               LabelMode = LabelMode.None,
               LabelTextSize = 45,
               GraphPosition = GraphPosition.Center,
               Margin = 30,
               HoleRadius = 0.25f,
               BackgroundColor = SKColor.Parse(((Color)App.MergedDictionary["TableBackground"]).ToHex())
            };
         };
         this.Disappearing += (sender, e) =>
         {
            UnsubscribeMessages();
            PageShownUp = false;
         };

         #endregion
      }
      #endregion
      #region Private Methods
      private void SubscribeMessages()
      {
         // Success message
         MessagingCenter.Subscribe<BaseViewModel, string>(this,
            "PostOfflinePunchSuccess",
            (sender, arg) =>
            {
               // The success message carries its own text as the alert body; the error alert uses
               // fixed resource text.
               DisplayAlert(AppResources.Success, arg, AppResources.OK);
            });

         // Error message
         MessagingCenter.Subscribe<BaseViewModel>(this,
            "PostOfflinePunchError",
            (sender) =>
            {
               DisplayAlert(AppResources.Error, AppResources.PunchesUploadedErrorAlert, AppResources.OK);
            });
      }
      private void UnsubscribeMessages()
      {
         // Each unsubscribe uses the same sender type, argument type and message name as its
         // subscription, so it matches it.
         MessagingCenter.Unsubscribe<BaseViewModel, string>(this, "PostOfflinePunchSuccess");
         MessagingCenter.Unsubscribe<BaseViewModel>(this, "PostOfflinePunchError");
      }
      #endregion
   }
}
