using System.ComponentModel;

namespace SalaireAlgerie.UI.Common
{
    /// <summary>
    /// Base of the view models: tells the bound screens which property changed.
    /// </summary>
    public class ViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void Notify(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
