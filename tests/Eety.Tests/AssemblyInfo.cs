using Xunit;

// The service locator the code reads is one static: tests that set it must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
