/*
 * Holds a top-level tree node: a name that raises PropertyChanged when it actually changes, and an
 * observable list of departments the tree shows as its children.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace TreeViewContextMenuBinding
{
    public class Organization : INotifyPropertyChanged
    {
        private string name;

        public Organization(string name)
        {
            this.Name = name;
            // Starts empty; adding to it notifies the bound tree through ObservableCollection.
            this.Departments = new ObservableCollection<Department>();

        }

        public ObservableCollection<Department> Departments { get; set; }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                // Equal values are ignored, so setting the same name twice notifies once.
                if (value != this.name)
                {
                    this.name = value;
                    NotifyPropertyChanged("Name");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
