/*
 * Reports which sections differ between an original and a test sensors setup. Each comparison
 * result is cached in a nullable field, so each comparison runs at most once per instance. Later
 * edits to either setup are not reflected once a result has been read. PreTestChanges settles the
 * null cases first: if exactly one setup is null, every section counts as changed, and if both are
 * null, nothing is changed.
 */
using BriraRa.Project.General;

namespace BriraRa.Project.Sensors
{
	public class SensorsSetupChanges : IAnyChanges
	{
		private DataloggerSensorsSetup originalSetup;
		
		private DataloggerSensorsSetup testSetup;
		
		/// <summary>
		/// Null means not yet computed; the property assigns it on its first read.
		/// </summary>
		private bool? anyChanges;
		
		/// <summary>
		/// Per-section caches, each filled by its matching property on first read and never
		/// cleared.
		/// </summary>
		private bool? sensorsAnalog1Changed;
		
		private bool? sensorsDigital1Changed;
		
		private bool? sensorsDigital2Changed;
		
		private bool? sensorsDigital3Changed;
		
		private bool? sensorsInformationChanged;
		
		private bool? sensorsMotor1Changed;
		
		private bool? sensorsMotor2Changed;
		
		private bool? sensorsMotor3Changed;
		
		private bool? sensorsPower1Changed;
		
		private bool? sensorsPower2Changed;
		
		private bool? sensorsPower3Changed;
		
		private bool? sensorsPulse4Changed;
		
		public bool AnyChanges
		{
			get
			{
				if (!anyChanges.HasValue)
				{
					// The || stops at the first changed section, so later section caches stay
					// empty until read directly. For example, a changed configuration fills only
					// sensorsInformationChanged.
					anyChanges = PreTestChanges ?? (IsSensorsInformationChanged || IsSensorsMotor1Changed || IsSensorsMotor2Changed || IsSensorsMotor3Changed || IsSensorsAnalog1Changed || IsSensorsDigital1Changed || IsSensorsDigital2Changed || IsSensorsDigital3Changed || IsSensorsPulse4Changed || IsSensorsPower1Changed || IsSensorsPower2Changed || IsSensorsPower3Changed);
				}
				return anyChanges.Value;
			}
		}
		
		public bool IsSensorsAnalog1Changed
		{
			get
			{
				if (!sensorsAnalog1Changed.HasValue)
				{
					sensorsAnalog1Changed = PreTestChanges ?? IsChanged(originalSetup.Analog, testSetup.Analog);
				}
				return sensorsAnalog1Changed.Value;
			}
		}
		
		public bool IsSensorsDigital1Changed
		{
			get
			{
				if (!sensorsDigital1Changed.HasValue)
				{
					sensorsDigital1Changed = PreTestChanges ?? IsChanged(originalSetup.Digital1, testSetup.Digital1);
				}
				return sensorsDigital1Changed.Value;
			}
		}
		
		public bool IsSensorsDigital2Changed
		{
			get
			{
				if (!sensorsDigital2Changed.HasValue)
				{
					sensorsDigital2Changed = PreTestChanges ?? IsChanged(originalSetup.Digital2, testSetup.Digital2);
				}
				return sensorsDigital2Changed.Value;
			}
		}
		
		public bool IsSensorsDigital3Changed
		{
			get
			{
				if (!sensorsDigital3Changed.HasValue)
				{
					sensorsDigital3Changed = PreTestChanges ?? IsChanged(originalSetup.Digital3, testSetup.Digital3);
				}
				return sensorsDigital3Changed.Value;
			}
		}
		
		public bool IsSensorsInformationChanged
		{
			get
			{
				if (!sensorsInformationChanged.HasValue)
				{
					// Uses the configuration's own Equals, called on the test side.
					sensorsInformationChanged = PreTestChanges ?? (!testSetup.Configuration.Equals(originalSetup.Configuration));
				}
				return sensorsInformationChanged.Value;
			}
		}
		
		public bool IsSensorsMotor1Changed
		{
			get
			{
				if (!sensorsMotor1Changed.HasValue)
				{
					sensorsMotor1Changed = PreTestChanges ?? IsChanged(originalSetup.Motor1, testSetup.Motor1);
				}
				return sensorsMotor1Changed.Value;
			}
		}
		
		public bool IsSensorsMotor2Changed
		{
			get
			{
				if (!sensorsMotor2Changed.HasValue)
				{
					sensorsMotor2Changed = PreTestChanges ?? IsChanged(originalSetup.Motor2, testSetup.Motor2);
				}
				return sensorsMotor2Changed.Value;
			}
		}
		
		public bool IsSensorsMotor3Changed
		{
			get
			{
				if (!sensorsMotor3Changed.HasValue)
				{
					sensorsMotor3Changed = PreTestChanges ?? IsChanged(originalSetup.Motor3, testSetup.Motor3);
				}
				return sensorsMotor3Changed.Value;
			}
		}
		
		public bool IsSensorsPower1Changed
		{
			get
			{
				if (!sensorsPower1Changed.HasValue)
				{
					sensorsPower1Changed = PreTestChanges ?? IsChanged(originalSetup.Power1, testSetup.Power1);
				}
				return sensorsPower1Changed.Value;
			}
		}
		
		public bool IsSensorsPower2Changed
		{
			get
			{
				if (!sensorsPower2Changed.HasValue)
				{
					sensorsPower2Changed = PreTestChanges ?? IsChanged(originalSetup.Power2, testSetup.Power2);
				}
				return sensorsPower2Changed.Value;
			}
		}
		
		public bool IsSensorsPower3Changed
		{
			get
			{
				if (!sensorsPower3Changed.HasValue)
				{
					sensorsPower3Changed = PreTestChanges ?? IsChanged(originalSetup.Power3, testSetup.Power3);
				}
				return sensorsPower3Changed.Value;
			}
		}
		
		public bool IsSensorsPulse4Changed
		{
			get
			{
				if (!sensorsPulse4Changed.HasValue)
				{
					// Compared directly with Equals instead of through an IsChanged overload.
					sensorsPulse4Changed = PreTestChanges ?? (!testSetup.Pulse4.Equals(originalSetup.Pulse4));
				}
				return sensorsPulse4Changed.Value;
			}
		}
		
		/// <summary>
		/// Each overload negates Equals called on the new value, so a section counts as changed
		/// whenever its type's Equals reports a difference.
		/// </summary>
		private bool IsChanged(DataloggerAnalogSetup oldAnalogSetup, DataloggerAnalogSetup newAnalogSetup)
		{
			return !newAnalogSetup.Equals(oldAnalogSetup);
		}
		
		private bool IsChanged(DataloggerDigitalSetup oldDigitalSetup, DataloggerDigitalSetup newDigitalSetup)
		{
			return !newDigitalSetup.Equals(oldDigitalSetup);
		}
		
		private bool IsChanged(DataloggerMotorSetup oldMotorSetup, DataloggerMotorSetup newMotorSetup)
		{
			return !newMotorSetup.Equals(oldMotorSetup);
		}
		
		private bool IsChanged(DataloggerPowerSetup oldPowerSetup, DataloggerPowerSetup newPowerSetup)
		{
			return !newPowerSetup.Equals(oldPowerSetup);
		}
		
		private bool? PreTestChanges
		{
			get
			{
				// == binds tighter than !=, so this is true when exactly one setup is null.
				if (originalSetup == null != (testSetup == null))
				{
					return true;
				}
				if (originalSetup == null)
				{
					return false;
				}
				// Null tells callers that both setups exist and the sections must be compared.
				return default(bool?);
			}
		}
		
		/// <summary>
		/// Both arguments may be null; PreTestChanges handles those cases.
		/// </summary>
		public SensorsSetupChanges(DataloggerSensorsSetup originalSetup, DataloggerSensorsSetup testSetup)
		{
			this.originalSetup = originalSetup;
			this.testSetup = testSetup;
		}
	}
}
