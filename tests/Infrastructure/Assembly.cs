using Xunit;

// The tests share one started site and one test database.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
