/*
 * Reports whether a test files-project selection differs from an original one. The comparison runs
 * once, on the first read of AnyChanges, and the result is cached.
 */
namespace BriraRa.Project.Selection
{
    using System;
    using System.Linq.Expressions;

    using BriraRa.Project.General;

    class MaidDataSelectionChanges : IAnyChanges
    {
        private MaidDataFilesProject originalSetup;
        private MaidDataFilesProject testSetup;
        private bool? anyChanges;

        public MaidDataSelectionChanges(MaidDataFilesProject originalSetup, MaidDataFilesProject testSetup)
        {
            this.originalSetup = originalSetup;
            this.testSetup = testSetup;
        }

        public bool AnyChanges
        {
            get
            {
                // Lazy evaluation on demand.
                if (this.anyChanges == null)
                {
                    // A null test setup counts as a change only when an original setup exists; if
                    // both are null there is no change.
                    if (testSetup == null)
                    {
                        this.anyChanges = (this.originalSetup != null);
                    }
                    else
                    {
                        // Uses MaidDataFilesProject.Equals. Because the result is cached, later
                        // edits to either setup are not reflected.
                        this.anyChanges = !this.testSetup.Equals(this.originalSetup);    
                    }
                }

                return this.anyChanges.Value;
            }
        }
    }
}
