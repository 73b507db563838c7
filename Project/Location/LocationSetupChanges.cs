/*
 * Compares an original and a tested location setup once and caches the answer in the nullable
 * flag.
 */
namespace BriraRa.Project.Location
{
	using BriraRa.Project.General;

	public class LocationSetupChanges : IAnyChanges
	{
		private LocationInformation originalSetup;
		private LocationInformation testSetup;
		private bool? anyChanges;

		public LocationSetupChanges(
			LocationInformation originalSetup,
			LocationInformation testSetup)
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
					// A null test setup counts as a change only when an original exists; both null
					// gives false.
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
