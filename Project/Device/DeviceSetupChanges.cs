/*
 * Tells whether a test device setup differs from the original, computing the answer on the first
 * read and caching it for later reads.
 */
using System;
using BriraRa.Project.General;

namespace BriraRa.Project.Device
{
	public class DeviceSetupChanges : IAnyChanges
	{
		private DataloggerDeviceSetup originalSetup;
		private DataloggerDeviceSetup testSetup;
		private bool? anyChanges;

		public DeviceSetupChanges(
			DataloggerDeviceSetup originalSetup,
			DataloggerDeviceSetup testSetup)
		{
			this.originalSetup = originalSetup;
			this.testSetup = testSetup;
		}

		public bool AnyChanges
		{
			get
			{
				if(anyChanges == null)
				{
					// A null test setup counts as a change only when an original exists, so two
					// nulls give false.
					if(testSetup == null)
					{
						anyChanges = (originalSetup != null);
					}
					else
					{
						anyChanges = !testSetup.Equals(originalSetup);
					}
				}
				return anyChanges.Value;
			}
		}
	}
}
