// Stand-in for Xamarin.Forms.Maps.Map of the Xamarin.Forms.Maps package (not served here): a Forms
// view (so XAML can host it) that holds its pins, whether it shows the user, and the region it was
// moved to. Nothing draws a map; a renderer may.
using System.Collections.ObjectModel;

namespace Xamarin.Forms.Maps
{
    public class Map : View
    {
        public static readonly BindableProperty IsShowingUserProperty =
            BindableProperty.Create(nameof(IsShowingUser), typeof(bool), typeof(Map), false);

        private MapSpan _visibleRegion;

        public Map()
        {
            Pins = new ObservableCollection<Pin>();
        }

        public bool IsShowingUser
        {
            get { return (bool)GetValue(IsShowingUserProperty); }
            set { SetValue(IsShowingUserProperty, value); }
        }

        public ObservableCollection<Pin> Pins { get; }

        /// <summary>
        /// The region shown; set by MoveToRegion.
        /// </summary>
        public MapSpan VisibleRegion
        {
            get { return _visibleRegion; }
        }

        public void MoveToRegion(MapSpan mapSpan)
        {
            _visibleRegion = mapSpan;
            OnPropertyChanged(nameof(VisibleRegion));
        }
    }
}
