using Xunit;

// The grid's PLP IDs are shared by all PLP rows of the process, and the window tests use one
// screen: the tests run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
