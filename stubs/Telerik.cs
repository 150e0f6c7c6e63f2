// Stand-in for the tree-view control library, written from its callers in src/ and the views.
// The tree keeps which items are expanded and lists its visible items as text.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace Telerik.Windows.Controls {
	/// <summary>
	/// Finds an item's children through the bound property that ItemsSource names.
	/// </summary>
	public class HierarchicalDataTemplate {
		public Binding ItemsSource { get; set; }
		public HierarchicalDataTemplate ItemTemplate { get; set; }

		internal IEnumerable Children(object item) {
			return ItemsSource == null ? null : item.GetType().GetProperty(ItemsSource.Path).GetValue(item) as IEnumerable;
		}
	}

	public class RadTreeView : Control {
		readonly HashSet<object> expanded = new HashSet<object>();
		public IEnumerable ItemsSource { get; set; }
		public HierarchicalDataTemplate ItemTemplate { get; set; }

		public void CollapseAll() {
			expanded.Clear();
		}

		/// <summary>
		/// Expands, from the root items down, the item whose text equals each part of the path; stops
		/// quietly at a part that matches no item.
		/// </summary>
		public void ExpandItemByPath(string path, string separator) {
			IEnumerable items = ItemsSource;
			HierarchicalDataTemplate template = ItemTemplate;
			foreach (string part in path.Split(separator)) {
				object item = items?.Cast<object>().FirstOrDefault(i => i.ToString() == part);
				if (item == null)
					return;
				expanded.Add(item);
				items = template?.Children(item);
				template = template?.ItemTemplate;
			}
		}

		/// <summary>
		/// The root items and, under each expanded item, its children, marked [-] expanded or [+] collapsed.
		/// </summary>
		public IEnumerable<string> VisibleItems() {
			return Visible(ItemsSource, ItemTemplate, "");
		}

		IEnumerable<string> Visible(IEnumerable items, HierarchicalDataTemplate template, string indent) {
			foreach (object item in items ?? new object[0]) {
				bool open = expanded.Contains(item);
				yield return indent + (open ? "[-] " : "[+] ") + item;
				if (open && template != null)
					foreach (string line in Visible(template.Children(item), template.ItemTemplate, indent + "    "))
						yield return line;
			}
		}
	}
}
