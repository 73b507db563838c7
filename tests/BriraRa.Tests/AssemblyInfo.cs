using Xunit;

// Forms made on parallel test threads crash Mono's Windows Forms.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
