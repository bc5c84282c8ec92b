/*
 * Holds one name string that can be read and replaced, with no checks applied.
 */
namespace TreeViewContextMenuBinding
{
    public class DataItem
    {
        private string name;
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }

        }
    }
}
