// Stand-in for the Equin.ApplicationFramework library (BindingListView), written from this
// program's callers in src/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Equin.ApplicationFramework
{
	/// <summary>
	/// Decides whether an item is shown by a filtered view.
	/// </summary>
	public interface IItemFilter<T>
	{
		bool Include(T item);
	}

	/// <summary>
	/// The wrapper a BindingListView hands to bound controls for each item it shows.
	/// </summary>
	public class ObjectView<T>
	{
		private T obj;

		internal ObjectView(T obj)
		{
			this.obj = obj;
		}

		/// <summary>
		/// The wrapped item.
		/// </summary>
		public T Object
		{
			get { return obj; }
		}
	}

	/// <summary>
	/// A filtered and sorted view over the caller's list (not a copy), for binding to a grid. Its
	/// items are ObjectView wrappers; the columns bind T's public properties by name.
	/// </summary>
	public class BindingListView<T> : IBindingList, ITypedList
	{
		private IList<T> list;
		private List<ObjectView<T>> items = new List<ObjectView<T>>();
		private Predicate<T> filter;
		private PropertyDescriptor sortProperty;
		private ListSortDirection sortDirection = ListSortDirection.Ascending;
		private PropertyDescriptorCollection properties;

		public event ListChangedEventHandler ListChanged;

		public BindingListView(IList<T> list)
		{
			this.list = list;
			PropertyDescriptorCollection itemProperties = TypeDescriptor.GetProperties(typeof(T));
			PropertyDescriptor[] viewProperties = new PropertyDescriptor[itemProperties.Count];
			for (int i = 0; i < itemProperties.Count; i++)
			{
				viewProperties[i] = new ObjectViewPropertyDescriptor(itemProperties[i]);
			}
			properties = new PropertyDescriptorCollection(viewProperties);
			Refresh();
		}

		/// <summary>
		/// The wrapped list.
		/// </summary>
		public IList DataSource
		{
			get { return (IList)list; }
		}

		/// <summary>
		/// Shows only the items the predicate accepts.
		/// </summary>
		public void ApplyFilter(Predicate<T> includeItem)
		{
			filter = includeItem;
			Refresh();
		}

		/// <summary>
		/// Shows all items again.
		/// </summary>
		public void RemoveFilter()
		{
			filter = null;
			Refresh();
		}

		/// <summary>
		/// Sorts ascending by the public property of that name.
		/// </summary>
		public void ApplySort(string propertyName)
		{
			ApplySort(properties[propertyName], ListSortDirection.Ascending);
		}

		public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{
			sortProperty = property;
			sortDirection = direction;
			Refresh();
		}

		public void RemoveSort()
		{
			sortProperty = null;
			Refresh();
		}

		/// <summary>
		/// Rebuilds the shown items from the list and tells bound controls to reread them.
		/// </summary>
		private void Refresh()
		{
			IEnumerable<ObjectView<T>> views = list
				.Where(item => filter == null || filter(item))
				.Select(item => new ObjectView<T>(item));
			if (sortProperty != null)
			{
				PropertyDescriptor property = sortProperty;
				// OrderBy keeps equal items in list order.
				if (sortDirection == ListSortDirection.Ascending)
				{
					views = views.OrderBy(view => property.GetValue(view), Comparer<object>.Default);
				}
				else
				{
					views = views.OrderByDescending(view => property.GetValue(view), Comparer<object>.Default);
				}
			}
			items = views.ToList();
			if (ListChanged != null)
			{
				ListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
			}
		}

		public bool IsSorted
		{
			get { return sortProperty != null; }
		}

		public PropertyDescriptor SortProperty
		{
			get { return sortProperty; }
		}

		public ListSortDirection SortDirection
		{
			get { return sortDirection; }
		}

		public bool SupportsSorting
		{
			get { return true; }
		}

		public bool SupportsChangeNotification
		{
			get { return true; }
		}

		public bool SupportsSearching
		{
			get { return false; }
		}

		public bool AllowNew
		{
			get { return false; }
		}

		public bool AllowEdit
		{
			get { return false; }
		}

		public bool AllowRemove
		{
			get { return false; }
		}

		public object AddNew()
		{
			throw new NotSupportedException();
		}

		public void AddIndex(PropertyDescriptor property) { }

		public void RemoveIndex(PropertyDescriptor property) { }

		public int Find(PropertyDescriptor property, object key)
		{
			throw new NotSupportedException();
		}

		public object this[int index]
		{
			get { return items[index]; }
			set { throw new NotSupportedException(); }
		}

		public int Count
		{
			get { return items.Count; }
		}

		public bool IsReadOnly
		{
			get { return true; }
		}

		public bool IsFixedSize
		{
			get { return false; }
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public object SyncRoot
		{
			get { return this; }
		}

		public int Add(object value)
		{
			throw new NotSupportedException();
		}

		public void Clear()
		{
			throw new NotSupportedException();
		}

		public void Insert(int index, object value)
		{
			throw new NotSupportedException();
		}

		public void Remove(object value)
		{
			throw new NotSupportedException();
		}

		public void RemoveAt(int index)
		{
			throw new NotSupportedException();
		}

		public bool Contains(object value)
		{
			return IndexOf(value) >= 0;
		}

		public int IndexOf(object value)
		{
			return items.IndexOf(value as ObjectView<T>);
		}

		public void CopyTo(Array array, int index)
		{
			((ICollection)items).CopyTo(array, index);
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			return properties;
		}

		public string GetListName(PropertyDescriptor[] listAccessors)
		{
			return typeof(T).Name;
		}

		/// <summary>
		/// One of T's properties, read through the ObjectView that wraps the item.
		/// </summary>
		private class ObjectViewPropertyDescriptor : PropertyDescriptor
		{
			private PropertyDescriptor itemProperty;

			public ObjectViewPropertyDescriptor(PropertyDescriptor itemProperty) : base(itemProperty)
			{
				this.itemProperty = itemProperty;
			}

			private object Unwrap(object component)
			{
				ObjectView<T> view = component as ObjectView<T>;
				return view != null ? view.Object : component;
			}

			public override Type ComponentType
			{
				get { return typeof(ObjectView<T>); }
			}

			public override Type PropertyType
			{
				get { return itemProperty.PropertyType; }
			}

			public override bool IsReadOnly
			{
				get { return itemProperty.IsReadOnly; }
			}

			public override object GetValue(object component)
			{
				return itemProperty.GetValue(Unwrap(component));
			}

			public override void SetValue(object component, object value)
			{
				itemProperty.SetValue(Unwrap(component), value);
			}

			public override bool CanResetValue(object component)
			{
				return false;
			}

			public override void ResetValue(object component) { }

			public override bool ShouldSerializeValue(object component)
			{
				return false;
			}
		}
	}
}
