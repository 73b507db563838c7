/*
 * Decides whether two project setups select the same kind of object with the same id by visiting
 * both with one helper. The first visit records that setup's selection type and id as the
 * reference. The second visit compares against the reference and sets differenceFound on any type
 * or id mismatch. The constructor is private, so instances come only from AreTypeAndIdEquals,
 * which makes both visits in order.
 */
using BriraRa.Project.Device;
using BriraRa.Project.Installation;
using BriraRa.Project.LiftStation;
using BriraRa.Project.Location;
using BriraRa.Project.Sensors;

namespace BriraRa.Project.General
{
	/// <summary>
	/// Compares two project setups to see if they refer to the same underlying object.
	/// </summary>
	public class SameSelectionHelper : IProjectVisitor
	{
		#region Private Fields
		private ProjectSelectionType? referenceType = null;
		/// <summary>
		/// A long holds both uint serial numbers and int ids without loss, so a serial such as
		/// 4000000000 compares correctly.
		/// </summary>
		private long referenceId = 0;
		private bool differenceFound = false;
		#endregion Private Fields

		#region Private Constructors
		private SameSelectionHelper()
		{
		}
		#endregion Private Constructors

		#region Public Methods
		/// <summary>
		/// Only type and id are compared. For example, a DeviceProjectSetup and a
		/// MaidDataFilesProject with the same serial give false because their types differ, while
		/// two device setups with serial 42 but different installations give true.
		/// </summary>
		public static bool AreTypeAndIdEquals(ProjectSetup setup1, ProjectSetup setup2)
		{
			var helper = new SameSelectionHelper();
			setup1.Accept(helper);
			setup2.Accept(helper);
			return !helper.differenceFound;
		}

		public void Visit(EmptyProjectSetup element)
		{
			// An empty setup has no id, so two empty setups compare equal on the type alone.
			if (referenceType != null)
			{
				differenceFound = differenceFound || referenceType.Value != ProjectSelectionType.None;
			}
			else
			{
				referenceType = element.SelectionType;
			}
		}

        public void Visit(MaidDataFilesProject element)
        {
            if (referenceType != null)
            {
                differenceFound = differenceFound ||
                    referenceType.Value != ProjectSelectionType.MaidDataFiles ||
                    referenceId != element.DeviceSerialNumber;
            }
            else
            {
                referenceType = element.SelectionType;
                referenceId = element.DeviceSerialNumber;
            }
        }

        public void Visit(DeviceProjectSetup element)
		{
			if (referenceType != null)
			{
				differenceFound = differenceFound ||
					referenceType.Value != ProjectSelectionType.Device ||
					referenceId != element.DeviceSerialNumber;
			}
			else
			{
				referenceType = element.SelectionType;
				referenceId = element.DeviceSerialNumber;
			}
		}

		public void Visit(InstallationProjectSetup element)
		{
			if (referenceType != null)
			{
				// For installations the id compared is InstallationId.
				differenceFound = differenceFound ||
					referenceType.Value != ProjectSelectionType.Installation ||
					referenceId != element.InstallationId;
			}
			else
			{
				referenceType = element.SelectionType;
				referenceId = element.InstallationId;
			}
		}

		public void Visit(LayoutProjectSetup element)
		{
			if (referenceType != null)
			{
				// For layouts the id compared is LayoutId, not the location the layout belongs to.
				differenceFound = differenceFound ||
					referenceType.Value != ProjectSelectionType.Layout ||
					referenceId != element.LayoutId;
			}
			else
			{
				referenceType = element.SelectionType;
				referenceId = element.LayoutId;
			}
		}

		public void Visit(LocationProjectSetup element)
		{
			if (referenceType != null)
			{
				differenceFound = differenceFound ||
					referenceType.Value != ProjectSelectionType.Location ||
					referenceId != element.LocationId;
			}
			else
			{
				referenceType = element.SelectionType;
				referenceId = element.LocationId;
			}
		}

		public void Visit(SensorsProjectSetup element)
		{
			if (referenceType != null)
			{
				differenceFound = differenceFound ||
					referenceType.Value != ProjectSelectionType.Sensors ||
					referenceId != element.SensorsId;
			}
			else
			{
				referenceType = element.SelectionType;
				referenceId = element.SensorsId;
			}
		}
		#endregion Public Methods
	}
}
