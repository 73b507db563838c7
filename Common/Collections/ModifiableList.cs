/*
 * Keeps a list whose items can be removed while it is being enumerated. A removal during
 * enumeration sets the slot to null. Enumerators skip null slots. The list is compacted after the
 * last running enumeration completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraRa.Common.Collections
{
    public class ModifiableList<T> where T : class
    {
        // .Net doesn't allow modifying a collection item while enumerating,
        // so let's postpone modifications while enumerating.

        #region Fields

        private int enumeratingCount = 0;

        // compress only after completed enumerating
        private bool needToCompress = false;

        private List<T> items = new List<T>();

        #endregion


        #region Methods

        public void Add(T item)
        {
            items.Add(item);
        }


        public IEnumerator<T> GetEnumerator()
        {
            enumeratingCount++;
            try
            {
                // The index loop rereads Count, so items added mid-enumeration are yielded too,
                // and nulled slots keep other indexes stable.
                for (int i = 0; i < items.Count; i++)
                {
                    var item = items[i];
                    if (item != null) yield return item;
                }
            }
            finally
            {
                enumeratingCount--;
            }

            // compress if possible
            if (enumeratingCount == 0 && needToCompress)
            {
                // This runs only when an iteration reaches its end; an enumerator disposed early
                // still decrements the count but leaves compaction to a later full pass.
                var list = new List<T>(items.Count);
                foreach(var item in items) {
                    if (item != null) list.Add(item);
                }

                items = list;
            }
        }


        public void Remove(T item)
        {
            if (enumeratingCount == 0)
            {
                items.Remove(item);
            }
            else
            {
                // Only the first matching slot is nulled; an absent item is ignored.
                int i = items.IndexOf(item);
                if (i < 0) return;
                needToCompress = true;
                items[i] = null;
            }
        }
        #endregion
    }
}
