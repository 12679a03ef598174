/*
 * Base class for models that raise PropertyChanged; OnPropertyChanged does nothing when no handler
 * is attached.
 */
using System.ComponentModel;

namespace TaradodatApp.Models
{
    public class BaseModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
