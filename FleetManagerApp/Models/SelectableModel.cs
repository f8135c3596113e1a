using System.ComponentModel;

namespace FleetManagerApp.Models
{
    /// <summary>
    /// A list entry with a title and a flag image; IsSelected drives the radio images of the list.
    /// </summary>
    public class SelectableModel : INotifyPropertyChanged
    {
        private bool _isSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Title { get; set; }

        public string Image { get; set; }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelected)));
            }
        }
    }
}
