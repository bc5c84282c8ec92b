/*
 * Holds one node of the department tree: a name that raises PropertyChanged when it actually
 * changes, and a list of child departments that can nest to any depth.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace TreeViewContextMenuBinding
{
    public class Department : INotifyPropertyChanged
    {
        private string name;

        public Department(string name)
        {
            this.Name = name;
            // Created empty so callers can add children at once without a null check.
            this.SubDepartments = new ObservableCollection<Department>();

        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                // Assigning an equal string raises no event, so bindings are not refreshed
                // needlessly.
                if (value != this.name)
                {
                    this.name = value;
                    NotifyPropertyChanged("Name");
                }
            }
        }

        public ObservableCollection<Department> SubDepartments { get; set; }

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
