/*
 * A project setup for a device's data files, identified by a device serial number and a project
 * name. It may also carry a data selection that supplies a name, a period and a sub-selection
 * type. The public and copy constructors store a clone of the selection, while CreateFrom stores
 * the new selection exactly as passed. When there is no selection, the name falls back to the
 * project name, the period to null and the type to File.
 */
using BriraRa.Project.Selection;
using System;

namespace BriraRa.Project.General
{
    public class MaidDataFilesProject : ProjectSetup
    {
        private IValraVexDataSelection selection;

        private uint deviceId;
        private string projectName;

        public MaidDataFilesProject(string projectName, uint deviceId,
            IValraVexDataSelection initialSelection)
            : base(ProjectSelectionType.MaidDataFiles)
        {
            this.deviceId = deviceId;
            this.projectName = projectName;
            this.selection = initialSelection != null ? initialSelection.Clone() : null;
        }

        protected MaidDataFilesProject(MaidDataFilesProject other)
            : base(ProjectSelectionType.MaidDataFiles)
        {
            this.deviceId = other.deviceId;
            this.projectName = other.projectName;
            this.selection = other.selection?.Clone();
        }

        public override void Accept(IProjectVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override ProjectSetup Clone()
        {
            return new MaidDataFilesProject(this);
        }

        public static MaidDataFilesProject CreateFrom(MaidDataFilesProject initialProject, IValraVexDataSelection newSelection)
        {
            // The object initializer runs after the copy constructor, so the copied selection is
            // replaced by newSelection without cloning it. A null newSelection leaves the project
            // with no selection.
            return new MaidDataFilesProject(initialProject)
            {
                selection = newSelection
            };
        }

        public override uint DeviceSerialNumber
        {
            get { return deviceId; }
        }

        public override string DisplayName
        {
            get
            {
                // This gives the same result as SelectionName: the selection's name when one
                // exists, otherwise the project name.
                return Selection?.SelectionName ?? projectName;
            }
        }

        /// <summary>
        /// The device id and project name must match first. After that the selections must be
        /// equal, where two null selections count as equal and a null on only one side does not.
        /// </summary>
        public bool Equals(MaidDataFilesProject other)
        {
            bool same =
                other != null &&
                deviceId == other.deviceId &&
                projectName == other.projectName;

            if (same)
            {
                same = selection != null
                    ? selection.Equals(other.selection)
                    : other.selection == null;
            }
            return same;
        }

        public DateTime? PeriodEnd
        {
            get { return selection?.PeriodEnd; }
        }

        public DateTime? PeriodStart
        {
            get { return selection?.PeriodStart; }
        }

        public IValraVexDataSelection Selection
        {
            get { return selection; }
        }

        public string SelectionName
        {
            get { return selection?.SelectionName ?? projectName; }
        }

        public ValraVexDataSelectionType SubSelectionType
        {
            // Without a selection the project reports the File sub-selection type.
            get { return selection?.SelectionType ?? ValraVexDataSelectionType.File; }
        }
    }
}
