/*
 * Answers whether a project setup differs from an original one. It uses the change records passed
 * in for devices, installations, layouts, locations and sensor sets, plus a data-selection change
 * record. Create leaves construction to ProjectSetupComparerBuilder; the internal constructor only
 * stores what it receives. Each section flag scans its dictionary with HasAnyChanges and stops at
 * the first record whose chosen flag is set. AnyChanges combines the project-type check with the
 * section flags once and caches the answer.
 */
namespace BriraRa.Project.General
{
	using BriraRa.Project.Device;
	using BriraRa.Project.Installation;
	using BriraRa.Project.LiftStation;
	using BriraRa.Project.Location;
	using BriraRa.Project.Selection;
	using BriraRa.Project.Sensors;
	using System;
	using System.Collections.Generic;

	public class SetupCompareHelper
	{
		private ProjectSetup originalSetup;
		private ProjectSetup testSetup;
		private MaidDataSelectionChanges modifiedDataSelection;
		/// <summary>
		/// Any of these dictionaries may be null, which HasAnyChanges reads as no changes.
		/// </summary>
		private Dictionary<uint, DeviceSetupChanges> modifiedDevices;
		private Dictionary<int, InstallationSetupChanges> modifiedInstallations;
		private Dictionary<int, LayoutSetupChanges> modifiedLayouts;
		private Dictionary<int, LocationSetupChanges> modifiedLocations;
		private Dictionary<int, SensorsSetupChanges> modifiedSensors;
		/// <summary>
		/// Null until AnyChanges first runs; the computed value is then reused for the life of this
		/// object.
		/// </summary>
		private bool? anyChanges;

		/// <summary>
		/// Only the two setups are checked for null. Null dictionaries or a null data-selection
		/// record are accepted and count as unchanged.
		/// </summary>
		internal SetupCompareHelper(ProjectSetup originalSetup, ProjectSetup testSetup, Dictionary<uint, DeviceSetupChanges> modifiedDevices, Dictionary<int, InstallationSetupChanges> modifiedInstallations, Dictionary<int, LayoutSetupChanges> modifiedLayouts, Dictionary<int, LocationSetupChanges> modifiedLocations, Dictionary<int, SensorsSetupChanges> modifiedSensors, MaidDataSelectionChanges modifiedDataSelection)
		{
			if (originalSetup == null)
			{
				throw new ArgumentNullException("originalSetup_");
			}

			if (testSetup == null)
			{
				throw new ArgumentNullException("testSetup_");
			}

			this.originalSetup = originalSetup;
			this.testSetup = testSetup;
			this.modifiedDataSelection = modifiedDataSelection;
			this.modifiedDevices = modifiedDevices;
			this.modifiedInstallations = modifiedInstallations;
			this.modifiedLayouts = modifiedLayouts;
			this.modifiedLocations = modifiedLocations;
			this.modifiedSensors = modifiedSensors;
		}

		/// <summary>
		/// ProjectSetupComparerBuilder supplies the change dictionaries, which is why the
		/// constructor is internal.
		/// </summary>
		public static SetupCompareHelper Create(ProjectSetup originalSetup, ProjectSetup testSetup)
		{
			return ProjectSetupComparerBuilder.CreateSetupCompareHelper(originalSetup, testSetup);
		}

		public bool AnyChanges
		{
			get
			{
				if (!this.anyChanges.HasValue)
				{
					// IsProjectTypeChanged is evaluated first, and the chain stops at the first
					// true flag.
					this.anyChanges = this.IsProjectTypeChanged
						|| this.IsDataSelectionChanged
						|| this.IsDeviceChanged
						|| this.IsInstallationChanged
						|| this.IsSensorsChanged
						|| this.IsLocationChanged
						|| this.IsStationLayoutChanged;
				}

				return this.anyChanges.Value;
			}
		}

        public bool IsDataSelectionChanged
        {
			// A null data-selection record counts as no change.
			get { return this.modifiedDataSelection != null && this.modifiedDataSelection.AnyChanges; }
        }

        public bool IsDeviceChanged
		{
			get { return this.HasAnyChanges(this.modifiedDevices, x => x.AnyChanges); }
		}

		public bool IsInstallationChanged
		{
			get { return this.HasAnyChanges(this.modifiedInstallations, x => x.AnyChanges); }
		}

		/// <summary>
		/// The only flag that reads the two setups themselves rather than the change records.
		/// </summary>
		public bool IsProjectTypeChanged
		{
			get { return this.originalSetup.SelectionType != this.testSetup.SelectionType; }
		}

		public bool IsSensorsChanged
		{
			get { return this.HasAnyChanges(this.modifiedSensors, x => x.AnyChanges); }
		}

		/// <summary>
		/// True when any sensor-set record in the dictionary reports this channel changed,
		/// whichever set it belongs to.
		/// </summary>
		public bool IsSensorsAnalog1Changed
		{
			get { return this.HasAnyChanges(this.modifiedSensors, x => x.IsSensorsAnalog1Changed); }
		}


		public bool IsSensorsDigital1Changed
		{
			get { return this.HasAnyChanges(this.modifiedSensors, x => x.IsSensorsDigital1Changed); }
		}


		public bool IsSensorsDigital2Changed
		{
			get { return this.HasAnyChanges(this.modifiedSensors, x => x.IsSensorsDigital2Changed); }
		}


		public bool IsSensorsDigital3Changed
		{
			get { return this.HasAnyChanges(this.modifiedSensors, x => x.IsSensorsDigital3Changed); }
		}


		public bool IsSensorsInformationChanged
		{
			get { return this.HasAnyChanges(this.modifiedSensors, x => x.IsSensorsInformationChanged); }
		}


		public bool IsSensorsMotor1Changed
		{
			get { return this.HasAnyChanges(this.modifiedSensors, x => x.IsSensorsMotor1Changed); }
		}


		public bool IsSensorsMotor2Changed
		{
			get { return this.HasAnyChanges(this.modifiedSensors, x => x.IsSensorsMotor2Changed); }
		}


		public bool IsSensorsMotor3Changed
		{
			get { return this.HasAnyChanges(this.modifiedSensors, x => x.IsSensorsMotor3Changed); }
		}


		public bool IsSensorsPower1Changed
		{
			get { return this.HasAnyChanges(this.modifiedSensors, x => x.IsSensorsPower1Changed); }
		}


		public bool IsSensorsPower2Changed
		{
			get { return this.HasAnyChanges(this.modifiedSensors, x => x.IsSensorsPower2Changed); }
		}


		public bool IsSensorsPower3Changed
		{
			get { return this.HasAnyChanges(this.modifiedSensors, x => x.IsSensorsPower3Changed); }
		}


		public bool IsSensorsPulse4Changed
		{
			get { return this.HasAnyChanges(this.modifiedSensors, x => x.IsSensorsPulse4Changed); }
		}

		public bool IsLocationChanged
		{
			get { return this.HasAnyChanges(this.modifiedLocations, x => x.AnyChanges); }
		}

		public bool IsStationLayoutChanged
		{
			get { return this.HasAnyChanges(this.modifiedLayouts, x => x.AnyChanges); }
		}

		/// <summary>
		/// As with the sensor flags, a single layout record with this flag set is enough for true.
		/// </summary>
		public bool IsStationLayoutInformationChanged
		{
			get { return this.HasAnyChanges(this.modifiedLayouts, x => x.IsStationLayoutInformationChanged); }
		}

		public bool IsStationLayoutPumpsChanged
		{
			get { return this.HasAnyChanges(this.modifiedLayouts, x => x.IsStationLayoutPumpsChanged); }
		}
		public bool IsStationLayoutWellChanged
		{
			get { return this.HasAnyChanges(this.modifiedLayouts, x => x.IsStationLayoutWellChanged); }
		}

		/// <summary>
		/// Returns the stored references, not copies.
		/// </summary>
		public ProjectSetup OriginalSetup
		{
			get { return this.originalSetup; }
		}

		public ProjectSetup TestSetup
		{
			get { return this.testSetup; }
		}

		/// <summary>
		/// The test chooses which flag of each record to read. A null or empty dictionary gives
		/// false, and the loop returns true at the first passing entry. Example: of three sensor
		/// records where only the second has IsSensorsMotor2Changed set, the loop tests two and
		/// returns true.
		/// </summary>
		private bool HasAnyChanges<K, V>(IDictionary<K, V> dictionnary, Func<V, bool> test)
			where K : struct
			where V : IAnyChanges
		{
			var results = false;
			if (dictionnary != null)
			{
				foreach (var entry in dictionnary)
				{
					if (test(entry.Value))
					{
						results = true;
						break;
					}
				}
			}

			return results;
		}
	}
}
