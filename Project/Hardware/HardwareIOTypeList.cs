/*
 * Holds every HardwareIOType value in a sorted set, built once at type initialization and ordered
 * by numeric value.
 */
namespace BriraRa.Project.Hardware
{
    using System;
    using System.Collections.Generic;

    public static class HardwareIOTypeList
    {
        private static SortedSet<HardwareIOType> all;

        static HardwareIOTypeList()
        {
            all = new SortedSet<HardwareIOType>();
            foreach (object value in Enum.GetValues(typeof(HardwareIOType)))
            {
                all.Add((HardwareIOType)value);
            }
        }

        /// <summary>
        /// Returns the shared set itself, so any change made by a caller is seen by all users.
        /// </summary>
        public static SortedSet<HardwareIOType> All { get { return all; } }
    }
}
