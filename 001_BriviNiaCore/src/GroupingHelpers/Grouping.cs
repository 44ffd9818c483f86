/*
 * An observable collection tagged with a key and filled once from the given items when it is
 * built.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BriviNia.Core.GroupingHelpers
{
	public class Grouping<K, T> : ObservableCollection<T>
	{
		public K Key { get; private set; }

		public Grouping (K key, IEnumerable<T> items)
		{
			Key = key;

			foreach (var item in items)
				this.Items.Add (item);
		}
	}
}
