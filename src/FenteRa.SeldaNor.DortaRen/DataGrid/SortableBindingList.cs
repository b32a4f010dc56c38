using System.Collections.Generic;
using System.ComponentModel;

namespace FenteRa.SeldaNor.DortaRen.DataGrid
{
    /// <summary>
    /// A binding list a DataGridView can sort by clicking a column (through a BindingSource).
    /// The sort column and direction are kept when the list is cleared, so a grid refilled with
    /// Clear/Add can be sorted again the same way.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool isSorted;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;

        protected override bool SupportsSortingCore => true;

        protected override bool IsSortedCore => isSorted;

        protected override PropertyDescriptor SortPropertyCore => sortProperty;

        protected override ListSortDirection SortDirectionCore => sortDirection;

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            List<T> items = (List<T>)Items;
            items.Sort(new PropertyComparer<T>(prop, direction));
            sortProperty = prop;
            sortDirection = direction;
            isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            isSorted = false;
            sortProperty = null;
        }
    }
}
