using Xunit;

// The tests share the console and one database file, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
