/*
 * Collects CombinationInfo objects in a SortedList keyed by a long combination code, normally the
 * item's pump mask, so enumeration runs in ascending key order and each key holds at most one
 * item. Items can be added, replaced, looked up or cleared; comparison goes key by key and copying
 * clones each stored item.
 */
namespace BriraRa.Project.LiftStation
{
	#region
	using System;
	using System.Collections;
	using System.Collections.Generic;
	#endregion

	/// <summary>
	/// Stores information associated with the combinations
	/// </summary>
    public class PumpsCombinationFlows : System.Collections.Generic.IEnumerable<CombinationInfo>, System.ICloneable
	{
		#region fields
		private SortedList<long, CombinationInfo> flows = new SortedList<long, CombinationInfo>();
		#endregion

		public PumpsCombinationFlows()
		{
		}
		public void AddFlow(CombinationInfo info)
		{
			// Indexer assignment replaces an item already stored under the same mask instead of
			// throwing; the mask is read once, so changing it later does not move the item.
			this.flows[info.PumpMask] = info;
		}
		public void ClearFlows()
		{
			this.flows.Clear();
		}

		#region patternChanged3
        #region DeepClone
        public PumpsCombinationFlows Clone()
        {
            return new PumpsCombinationFlows(this);
        }
        #endregion

		public bool Equals(PumpsCombinationFlows other)
		{
			// Equal counts plus every key here mapping to an equal item in other mean both hold
			// the same keys.
			bool result = other != null && this.flows.Count == other.flows.Count;

			if (result == true)
			{
				foreach (KeyValuePair<long, CombinationInfo> kvp in this.flows)
				{
					CombinationInfo info;

					// A missing key leaves info null, which CombinationInfo.Equals reports as
					// unequal.
					other.flows.TryGetValue(kvp.Key, out info);

					if (kvp.Value.Equals(info) == false)
					{
						result = false;
						break;
					}
				}
			}

			return result;
		}
		#endregion

		#region GetHashCode
		public override int GetHashCode()
		{
			int i = this.flows.Count.GetHashCode();

			foreach (KeyValuePair<long, CombinationInfo> kvp in this.flows)
			{
				i ^= kvp.GetHashCode();
			}

			return i;
		}
		#endregion
		#region requested
		#region Equals
		public override bool Equals(object obj)
		{
			return Equals(obj as PumpsCombinationFlows);
		}
		#endregion
		#region IEnumerable
		public IEnumerator<CombinationInfo> GetEnumerator()
		{
			return this.flows.Values.GetEnumerator();
		}


		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.flows.Values.GetEnumerator();
		}
		#endregion
		#endregion

		#region indexer
		public CombinationInfo this[long combinationCode]
		{
			get
			{
				CombinationInfo result;

				// An absent code yields null rather than an exception.
				this.flows.TryGetValue(combinationCode, out result);

				return result;
			}

			set
			{
				// The key comes from combinationCode, not from value.PumpMask, so the two can
				// differ when set this way.
				this.flows[combinationCode] = value;
			}
		}
		#endregion

		#region patternChanged3
        #region IClonableExplicitImplementation
        object System.ICloneable.Clone()
        {
            return new PumpsCombinationFlows(this);
        }
        #endregion
        #region CopyConstructor
        protected PumpsCombinationFlows(PumpsCombinationFlows other)
        {
            foreach (KeyValuePair<long, CombinationInfo> kvp in other.flows)
            {
                // Each item is cloned so the copy's entries can be edited without touching the
                // source's.
                this.flows.Add(kvp.Key, kvp.Value.Clone());
            }
        }
        #endregion
        #endregion
	}
}
