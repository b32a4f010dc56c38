/*
 * Sorts objects of type T by one property, read through a PropertyDescriptor and compared with
 * that property type's default comparer; descending order negates the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace FenteRa.SeldaNor.DortaRen
{
    /// <summary>
    /// Implements comparing different object properties for the purposes of sorting
    /// </summary>
    /// <typeparam name="T">type of the comparison</typeparam>
    public class PropertyComparer<T> : IComparer<T>
    {
        private readonly IComparer comparer;
        private PropertyDescriptor propertyDescriptor;
        private int reverse;

        public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
        {
            propertyDescriptor = property;
            // Comparer<> is closed over the property type at run time and its static Default
            // fetched by reflection, so values read as object still use that type's ordering.
            Type comparerForPropertyType = typeof(Comparer<>).MakeGenericType(property.PropertyType);
            comparer = (IComparer)comparerForPropertyType.InvokeMember(
                "Default", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Public, null, null, null);
            SetListSortDirection(direction);
        }

        #region IComparer<T> Members

        public int Compare(T x, T y)
        {
            // Example: values 3 and 5 give a negative result ascending; descending multiplies it
            // by -1, putting 5 first.
            return reverse * comparer.Compare(propertyDescriptor.GetValue(x), propertyDescriptor.GetValue(y));
        }

        #endregion
        private void SetPropertyDescriptor(PropertyDescriptor descriptor)
        {
            propertyDescriptor = descriptor;
        }

        private void SetListSortDirection(ListSortDirection direction)
        {
            // Ascending maps to 1, any other direction to -1.
            reverse = direction == ListSortDirection.Ascending ? 1 : -1;
        }

        /// <summary>
        /// Replaces property and direction; the comparer built in the constructor stays unchanged.
        /// </summary>
        public void SetPropertyAndDirection(PropertyDescriptor descriptor, ListSortDirection direction)
        {
            this.SetPropertyDescriptor(descriptor);
            this.SetListSortDirection(direction);
        }
    }
}
