namespace BriraRa.Project.Events.Processing.StationManagement
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BriraRa.Project.LiftStation;

    static public class LayoutsHelper
    {
        /// <summary>
        ///     Sorting by ascending effective date (a layout with no date is effective from the start).
        ///     Each layout holds until the next one; a layout effective at the same date as the one
        ///     before it is a conflict. Layouts that begin at or after <paramref name="endTime"/>, or
        ///     that are replaced by another by <paramref name="startTime"/>, are left out. A null entry
        ///     first stands for the default layout, in use until the first layout becomes effective.
        /// </summary>
        public static void SortAndFilterLayouts(IEnumerable<StationLayoutSetup> layouts, DateTime? startTime, DateTime? endTime, out List<StationLayoutSetup> filteredList, out List<StationLayoutSetup> conflicts)
        {
            filteredList = new List<StationLayoutSetup>();
            conflicts = new List<StationLayoutSetup>();

            StationLayoutSetup last = null;
            foreach (StationLayoutSetup layout in layouts.OrderBy(x => x.Configuration.EffectiveDate))
            {
                DateTime? effectiveDate = layout.Configuration.EffectiveDate;
                if (endTime.HasValue && effectiveDate.HasValue && effectiveDate.Value >= endTime.Value)
                {
                    break;
                }
                if (last != null && last.Configuration.EffectiveDate == effectiveDate)
                {
                    conflicts.Add(layout);
                    continue;
                }
                if (last != null && startTime.HasValue && (!effectiveDate.HasValue || effectiveDate.Value <= startTime.Value))
                {
                    filteredList.Remove(last);
                }
                filteredList.Add(layout);
                last = layout;
            }

            DateTime? firstDate = (last != null) ? filteredList[0].Configuration.EffectiveDate : null;
            if (last == null || (firstDate.HasValue && (!startTime.HasValue || firstDate.Value > startTime.Value)))
            {
                filteredList.Insert(0, null);
            }
        }
    }
}
