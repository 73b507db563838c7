using System;
using BriraRa.Project.Context;

namespace BriraRa.Project.Events {
    /// <summary>
    /// Handed to <see cref="IProjectProcessingCallback.BeginProjectProcessing"/>: the callback
    /// says here how the project must be processed, and the processor builds its options from it.
    /// </summary>
    public class BeginProjectProcessingArgs {
        public BeginProjectProcessingArgs(IProjectContext context) {
            this.Context = context;
        }

        /// <summary>
        /// Gets the context of the processed project.
        /// </summary>
        public IProjectContext Context { get; private set; }

        /// <summary>
        /// Configuration blocks found in the events must be decoded.
        /// </summary>
        public bool DecodeMaidConfigurationBlocks { get; set; }

        /// <summary>
        /// Where the decoding reports its progress (null for no log).
        /// </summary>
        public Action<string> LogAction { get; set; }

        /// <summary>
        /// Creates the processing options asked for by the callback.
        /// </summary>
        public ProjectProcessingOptions CreateOptions() {
            ProjectProcessingOptions options = ProjectProcessingOptions.Default;
            options.DecodeMaidConfigurationBlocks = this.DecodeMaidConfigurationBlocks;
            options.LogAction = this.LogAction;
            return options;
        }
    }
}
