using System.ComponentModel;

namespace JaldeMex.CustomerSoftware.Pace.ShellToolkit.ViewModel
{
    /// <summary>
    /// Base class of the view models: raises PropertyChanged for the bindings of the view.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged on the calling thread; WPF bindings marshal a change of a plain
        /// property to the UI thread themselves, so this may be called from timer threads.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
