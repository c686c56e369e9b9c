/*
 * Turns on sorting for a bound grid by reporting support for it and keeping the last sort property
 * and direction. ApplySortCore casts the wrapped items to List<T>, so the list passed in must be
 * one. It compares property values with the default comparer and negates the result for descending
 * order. It then records the sort and raises a Reset change, so the grid rereads every row.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace galmeRo.mBackup.Utilities
{
    /// <summary>
    /// A binding list that sorts the list it wraps, in place, by the property of the grid's
    /// clicked column.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool _isSorted;
        private PropertyDescriptor _sortProperty;
        private ListSortDirection _sortDirection;

        public SortableBindingList(IList<T> list) : base(list)
        {
        }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return _isSorted; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return _sortProperty; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return _sortDirection; }
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            List<T> items = (List<T>)Items;
            items.Sort(delegate(T x, T y)
            {
                int result = Comparer<object>.Default.Compare(prop.GetValue(x), prop.GetValue(y));
                return (direction == ListSortDirection.Ascending) ? result : -result;
            });
            _sortProperty = prop;
            _sortDirection = direction;
            _isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
    }
}
