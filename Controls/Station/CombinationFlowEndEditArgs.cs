using System;

namespace BriraRa.Controls.Station
{
	/// <summary>
	/// Event args class to use when sending the end edit event in <see cref="LiftStationCombinationFlowControl"/>
	/// </summary>
	public class CombinationFlowEndEditArgs : EventArgs
	{
		public CombinationFlowEndEditArgs(uint code, System.Nullable<double> flow)
		{
			CombinationCode = code;
			Flow = flow;
		}
		//---------------------------
		#region Properties
		public uint CombinationCode
		{
			get;
			private set;
		}
		//---------------------------
		public System.Nullable<double> Flow
		{
			get;
			private set;
		}
		#endregion Properties
	}
}
