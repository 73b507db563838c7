using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BriraRa.Common.Utilities;

namespace BriraRa.Project.VolumetricFlow
{
	/// <summary>
	/// A comparer used to sort a collection of <see cref="RunningPumps"/>
	/// </summary>
	/// <remarks>
	/// <para>Sorts by pumps count first.</para>
	/// <para>When sorting on single pump (1-pump masks), give a priority to pump M1 than M2, M3 and M4 - and M2 than M3, M4.</para>
	/// </remarks>
	public class RunningPumpsComparer : System.Collections.Generic.IComparer<RunningPumps>
	{
		/// <summary>
		/// Compares two <see cref="RunningPumps"/> instances and returns a value indicating whether one is less than, equal to, or greater than the other
		/// </summary>
		public int Compare(RunningPumps x, RunningPumps y)
		{
			return RunningPumpsHelper.GetSortValue(x).CompareTo(RunningPumpsHelper.GetSortValue(y));
		}
	}

	/// <summary>
	/// Helper methods for working with running pump masks
	/// </summary>
	public static class RunningPumpsHelper
	{
		#region Constants

		public const int MaxPumps_4 = 4;
		public const int MaxPumps = 7;

		#endregion

		#region Public Methods

		/// <summary>
		/// Counts the number of pumps in the specifed mask
		/// </summary>
		public static int CountPumps(RunningPumps pumps)
		{
			return BinaryEncoding.CountBitSet((byte)pumps);
		}

		/// <summary>
		/// Enumerates all possible single pump masks
		/// </summary>
		public static IEnumerable<RunningPumps> EnumerateAllPumps()
		{
			for (int pumpId = 1; pumpId <= MaxPumps; pumpId++)
				yield return RunningPumpsHelper.GetMaskForPumpId(pumpId);
		}

		/// <summary>
		/// Enumerates the pumps included in the mask
		/// </summary>
		public static IEnumerable<RunningPumps> EnumeratePumpsIn(RunningPumps mask)
		{
			for (int pumpId = 1; pumpId <= MaxPumps; pumpId++)
			{
				RunningPumps pump = GetMaskForPumpId(pumpId);
				if ((pump & mask) == pump)
					yield return pump;
			}
		}

		/// <summary>
		/// Find the highest pumps number that is active. Returns number of 
		/// highest pump that is active in the mask
		/// </summary>
		public static int FindHighestUsedPumpNumber(RunningPumps pumps)
		{
			uint pumpsValue = (byte)pumps;
			if (pumpsValue == 0)
				return 0;

			int result = 1;

			if (pumpsValue >= 1 << 4)
			{
				result += 4;
				pumpsValue >>= 4;
			}
			if (pumpsValue >= 1 << 2)
			{
				result += 2;
				pumpsValue >>= 2;
			}
			if (pumpsValue >= 1 << 1)
			{
				result += 1;
			}

			return result;
		}

		public static string FormatCombinationCode(uint code)
		{
			if (code == 0)
				return "None";

			StringBuilder sb = new StringBuilder();

			int pumpId = 0;
			while (code != 0)
			{
				pumpId++;

				if ((code & 0x1) != 0)
				{
					if (sb.Length > 0)
						sb.Append(", ");
					sb.Append("M");
					sb.Append(pumpId);
				}

				code >>= 1;
			}
			return sb.ToString();
		}

		/// <summary>
		/// Gets the all combinations.
		/// </summary>
		/// <param name="mask">The running pump's mask</param>
		public static IEnumerable<RunningPumps> GetAllCombinations(RunningPumps mask)
		{
			int maxPumps = CountPumps(mask);

			for (int pumpCount = 0; pumpCount <= maxPumps; pumpCount++)
			{
				foreach (var item in GetCombinationsWithNPumps(pumpCount, mask))
					yield return item;
			}
		}

		public static IEnumerable<RunningPumps> GetCombinationsWithNPumps(int pumps, RunningPumps mask)
		{
			// Validate parameters
			if (pumps < 0 || pumps > MaxPumps)
				throw new ArgumentOutOfRangeException("pumps", pumps, null);

			// Handle a some special cases
			if (pumps == 0)
			{
				yield return RunningPumps.None;
				yield break;
			}
			if (mask == RunningPumps.None)
				yield break;
			if (mask == RunningPumps.Unknown)
				yield break;

			// Special case: only one bit available
			if (pumps == 1)
			{
				foreach (var pump in EnumeratePumpsIn(mask))
					yield return pump;

				yield break;
			}

			// Validate parameters
			int maxPossiblePumps = BinaryEncoding.CountBitSet((byte)mask);

			// Special case: all requested bits available in the mask
			if (maxPossiblePumps == pumps)
			{
				yield return mask;
				yield break;
			}
			if (pumps > maxPossiblePumps)
				yield break;

			byte reversedMask = BinaryEncoding.ReverseBits((byte)mask);
			byte current = RemoveNLowestOneBits(maxPossiblePumps - pumps, reversedMask);
			byte end = BinaryEncoding.ReverseBits(RemoveNLowestOneBits(maxPossiblePumps - pumps, (byte)mask));

			while (true)
			{
				if (BinaryEncoding.CountBitSet(current) == pumps)
				{
					yield return (RunningPumps)BinaryEncoding.ReverseBits(current);

					if (current == end)
						break;
				}

				current = (byte)((current - 1) & reversedMask);
			}
		}

		/// <summary>
		/// Gets running pumps combination for the specified pump number
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">When the specified number is not in the range [0, 7].</exception>
		public static RunningPumps GetMaskForPumpId(int id)
		{
			if (id < 0 || id > MaxPumps)
				throw new ArgumentOutOfRangeException();

			return id <= 0 ? RunningPumps.None : (RunningPumps)(byte)(1 << (id - 1));
		}

		/// <summary>
		/// Gets the mask for the specified number of pumps
		/// </summary>
		public static RunningPumps GetMaskForPumpCount(int pumpCount)
		{
			if (pumpCount < 0 || pumpCount > MaxPumps)
				throw new ArgumentOutOfRangeException("pumpCount", pumpCount, null);

			return (RunningPumps)(byte)((1 << pumpCount) - 1);
		}

		/// <summary>
		/// Gets the name of the RunningPumps combination.
		/// </summary>
		/// <param name="pumps">The pumps.</param>
		/// <param name="pumpsIdsOnly">If true, returned strings won't include a 'running pumps' in text</param>
		/// <param name="usesAnd">if set to <c>true</c> uses and instead of or</param>
		/// <returns>The name</returns>
		public static string GetName(this RunningPumps pumps, bool pumpsIdsOnly = false, bool usesAnd = true)
		{
			switch (pumps)
			{
				case RunningPumps.None:
					return StatesNamesResources.Pumps_None;
				case RunningPumps.Unknown:
					return StatesNamesResources.Pumps_Unknown;
			}

			return GetMultiplePumpsName(pumps, usesAnd, pumpsIdsOnly);
		}

		/// <summary>
		/// Gets an operation mode name of the RunningPumps combination.
		/// </summary>
		/// <returns>The name</returns>
		public static string GetOperationModeName(this RunningPumps pumps, int runningPumpCount, RunningPumps availablePumps, bool pumpsIdsOnly = false)
		{
			if (pumps == RunningPumps.Unknown)
				return GetName(pumps, pumpsIdsOnly, true);

			// Count the pumps used among the available ones
			int usedPumps = CountPumps(pumps & availablePumps);
			bool isAllString = usedPumps == runningPumpCount;

			// Check if all base pumps are used, use an 'Any' level an 'OR' is used
			if ((pumps & availablePumps) == availablePumps && runningPumpCount <= usedPumps)
			{
				if (!isAllString)
					return StatesNamesResources.Pumps_Any;

				return StatesNamesResources.Pumps_All;
			}

			// Get the name of this state
			return GetName(pumps, pumpsIdsOnly, isAllString);
		}

		public static int GetSortValue(this RunningPumps pumps)
		{
			return (BinaryEncoding.CountBitSet((byte)pumps) << 8) - BinaryEncoding.ReverseBits((byte)pumps);
		}

		/// <summary>
		/// Builds a string representation of the given pumps combination code 
		/// </summary>
		/// <param name="combinationCode">A running pumps combination</param>
		public static string MakePumpsString(int? combinationCode)
		{
			if (combinationCode == null)
				return "?";

			return MakePumpsString(combinationCode.Value);
		}

		/// <summary>
		/// Builds a string representation of the given pumps combination code 
		/// </summary>
		/// <param name="combinationCode">A running pumps combination</param>
		public static string MakePumpsString(int combinationCode)
		{
			if (combinationCode == 0)
				return string.Empty;

			int temp = combinationCode;
			int i = 1;
			StringBuilder retVal = new StringBuilder();

			while (temp != 0)
			{
				if ((temp & 1) != 0)
				{
					if (retVal.Length > 0)
						retVal.Append(" + ");

					retVal.Append("P");
					retVal.Append(i);
				}
				temp /= 2;
				i++;
			}

			return retVal.ToString();
		}

		private static RunningPumps IdToMask(int id)
		{
			return (RunningPumps)(byte)(1 << (id - 1));
		}

		private static byte RemoveNLowestOneBits(int removeCount, byte value)
		{
			while (removeCount > 0)
			{
				byte right = BinaryEncoding.RightMostBit(value);
				value = (byte)(value & ~right);
				removeCount--;
			}

			return value;
		}

		#endregion

		#region Private Methods

		private static string GetMultiplePumpsName(RunningPumps pumps, bool usesAnd, bool pumpsIdsOnly)
		{
			StringBuilder sb = new StringBuilder();

			string pumpWord = pumpsIdsOnly ? "{0}" : StatesNamesResources.Pumps_Format;

			RunningPumps sourcePumps = pumps;

			int id = 1;
			while (pumps != RunningPumps.None)
			{
				RunningPumps pump = IdToMask(id);

				bool isPumpFound = (pump & sourcePumps) != 0;

				pumps = (RunningPumps)((byte)pumps & ~(byte)pump);

				if (isPumpFound)
				{
					if (sb.Length > 0)
					{
						string separator = pumps != RunningPumps.None ? StatesNamesResources.States_Separator : (usesAnd ? StatesNamesResources.Pumps_And : StatesNamesResources.Pumps_Or);
						sb.Append(separator);
					}
					sb.AppendFormat(pumpWord, id);
				}

				id++;
			}

			return sb.ToString();
		}

		#endregion
	}
}
