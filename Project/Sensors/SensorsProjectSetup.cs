/*
 * Wraps a DataloggerSensorsSetup as a project setup of the Sensors selection type. The display
 * name and id are read from that setup's configuration on every access.
 */
using BriraRa.Project.General;

namespace BriraRa.Project.Sensors
{
	public class SensorsProjectSetup : ProjectSetup
	{
		private DataloggerSensorsSetup sensors;
		
		public override string DisplayName
		{
			get
			{
				// Throws if the wrapped setup has been set to null.
				return sensors.Configuration.Name;
			}
		}
		
		public override DataloggerSensorsSetup Sensors
		{
			get
			{
				return sensors;
			}
			set
			{
				sensors = value;
			}
		}
		
		public int SensorsId
		{
			get
			{
				return sensors.Configuration.DataloggerConfigurationId;
			}
		}
		
		public SensorsProjectSetup(DataloggerSensorsSetup sensors) : base(ProjectSelectionType.Sensors)
		{
			this.sensors = sensors;
		}
		
		public override void Accept(IProjectVisitor visitor)
		{
			visitor.Visit(this);
		}
		
		public override ProjectSetup Clone()
		{
			// The copy gets its own clone of the wrapped setup rather than sharing the reference.
			return new SensorsProjectSetup(sensors.Clone());
		}
	}
}
