/*
 * Builds sample data for the tree: five organizations, each holding five departments, exposed
 * through one observable collection.
 */
namespace TreeViewContextMenuBinding
{
    using System.Collections.ObjectModel;

    public class TreeViewDataSource
    {
        public TreeViewDataSource()
        {
            this.InitializeData();

        }

        public ObservableCollection<Organization> OrganizationsDataSource { get; set; }
        /// <summary>
        /// Replaces the whole collection with a new instance rather than clearing the existing one.
        /// </summary>
        public void InitializeData()
        {
            this.OrganizationsDataSource = new ObservableCollection<Organization>();

            for (int i = 0; i < 5; i++)
            {
                Organization organizationItem = new Organization(string.Format("Organization {0}", i));

                for (int j = 0; j < 5; j++)
                {
                    // For i = 2 and j = 3 this yields "Department 2.3" under "Organization 2".
                    organizationItem.Departments.Add(new Department(string.Format("Department {0}.{1}", i, j)));
                }

                this.OrganizationsDataSource.Add(organizationItem);

            }
        }
    }
}
