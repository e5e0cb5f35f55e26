using System.Collections.ObjectModel;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// Raised for an item of an ArrangedItemsCollection at the index it has or had.
	/// </summary>
	public delegate void ArrangedItemEventHandler<T>(object sender, T item, int index);

	/// <summary>
	/// An ordered collection that tells when an item is added or removed: ArrangedItemAdded after
	/// the item is in, ArrangedItemRemoved after it is out.
	/// </summary>
	public class ArrangedItemsCollection<T> : Collection<T>
	{
		public event ArrangedItemEventHandler<T> ArrangedItemAdded;
		public event ArrangedItemEventHandler<T> ArrangedItemRemoved;

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			try
			{
				if (ArrangedItemAdded != null)
					ArrangedItemAdded(this, item, index);
			}
			catch
			{
				// A handler that refuses the item leaves it out of the collection.
				base.RemoveItem(index);
				throw;
			}
		}

		protected override void RemoveItem(int index)
		{
			T item = this[index];
			base.RemoveItem(index);
			if (ArrangedItemRemoved != null)
				ArrangedItemRemoved(this, item, index);
		}

		protected override void SetItem(int index, T item)
		{
			RemoveItem(index);
			InsertItem(index, item);
		}

		protected override void ClearItems()
		{
			while (Count > 0)
				RemoveItem(Count - 1);
		}
	}
}
