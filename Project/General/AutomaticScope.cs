using System;

namespace BriraRa.Project.General
{
    /// <summary>
    /// Begins a scope on creation and ends it when disposed, so a <c>using</c> block keeps the
    /// scope (e.g. the events database connection) open for its duration. Begins and ends of a
    /// scope are counted, so the end is called whatever the begin returned.
    /// </summary>
    public sealed class AutomaticScope : IDisposable
    {
        private IScope scope;

        public AutomaticScope(IScope scope, bool open = true)
        {
            this.scope = scope;
            this.scope.BeginScope(open);
        }

        public void Dispose()
        {
            if (this.scope != null)
            {
                this.scope.EndScope();
                this.scope = null;
            }
        }
    }
}
