/*
 * A keyed observable collection for grouped lists, whose constructor fills the underlying item
 * list that GroupItems exposes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace FenteRio.DataAccess.Helpers
{
    /// <summary>
    /// A keyed group of items for grouped lists.
    /// </summary>
    public class Grouping<K, T> : ObservableCollection<T>
    {
        public K Key { get; private set; }

        public IList<T> GroupItems
        {
            get
            {
                return this.Items;
            }
        }

        public Grouping(K key, IEnumerable<T> items)
        {
            Key = key;
            // Adding to Items directly raises no CollectionChanged events while the group is
            // built.
            foreach (var item in items)
                this.Items.Add(item);
        }
    }
}
