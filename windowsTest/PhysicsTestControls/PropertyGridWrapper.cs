using System;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;

namespace PhysicsTestControls
{
    /// <summary>
    /// Extends .Net PropertyGrid with tab key to navigate property grid items
    /// </summary>
    public class PropertyGridWrapper : PropertyGrid
    {
        protected override bool ProcessTabKey(bool forward)
        {
            // Relies on the grid view being the third child control; where it is not (Mono), the
            // field is missing and Tab gets the base handling.
            var view = Controls[2];

            FieldInfo fi = view.GetType().GetField("allGridEntries", BindingFlags.NonPublic | BindingFlags.Instance);
            // the value of this field is a list, but not generic list<T>
            var entries = fi == null ? null : fi.GetValue(view) as System.Collections.IEnumerable;
            if (entries == null)
                return base.ProcessTabKey(forward);
            var all = entries.Cast<GridItem>().ToList();

            // the current index is the selected element
            var currentIndex = all.IndexOf(SelectedGridItem);

            // we can only tab forward if it's not the last element
            if (forward && currentIndex < all.Count - 1)
            {
                // Tab moves to the next entry in display order; on the last entry the base
                // handling moves focus out of the grid.
                GridItem nextItem = all[currentIndex + 1];
                nextItem.Select();
                return true;
            }
            else
                return base.ProcessTabKey(forward);
        }
    }
}
