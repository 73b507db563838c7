/*
 * Represents a project setup that selects nothing. It passes ProjectSelectionType.None to the
 * base, sends visitors to their empty-setup overload, and clones into a fresh instance because it
 * holds no state of its own.
 */
using BriraRa.Project.Device;
using BriraRa.Project.Installation;
using BriraRa.Project.LiftStation;
using BriraRa.Project.Location;
using BriraRa.Project.Sensors;
using System.Xml.Serialization;

namespace BriraRa.Project.General
{
    public class EmptyProjectSetup : ProjectSetup
    {
        public EmptyProjectSetup()
            : base(ProjectSelectionType.None)
        {
        }

        #region ProjectSetup Overrides

        public override void Accept(IProjectVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override ProjectSetup Clone()
        {
            return new EmptyProjectSetup();
        }

        #endregion ProjectSetup Overrides
    }
}
