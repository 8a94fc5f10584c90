/*
 * Extends the base exception type model with selection and visibility state for list binding.
 * Setting IsSelected or IsVisible stores the value and raises PropertyChanged with that property's
 * name, even when the value has not changed. Both start as false.
 */
using FenteRio.Data.Models.Base;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace FenteRio.Data.Models
{
    
    namespace ExceptionTypeModel
    {
        #region ExceptionType
        //Custom Exception Type model for the mobile app, uses inheritance
        public class ExceptionType : Base.ExceptionTypeModel.ExceptionType, INotifyPropertyChanged
        {
            private bool _isSelected;
            private bool _isVisible;

            public bool IsSelected
            {
                set
                {
                    _isSelected = value;
                    OnPropertyChanged(nameof(IsSelected));
                }
                get { return _isSelected; }
            }

            public bool IsVisible
            {
                set
                {
                    _isVisible = value;
                    OnPropertyChanged(nameof(IsVisible));
                }
                get { return _isVisible; }
            }

            public event PropertyChangedEventHandler PropertyChanged;
            protected void OnPropertyChanged(
            [CallerMemberName] string propertyName = null)
            {

                // Copying the handler to a local first means a subscriber removed between the null
                // check and the call cannot cause a null invocation.
                var changed = PropertyChanged;
                if (changed == null)
                    return;

                changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion ExceptionType
    }
}
