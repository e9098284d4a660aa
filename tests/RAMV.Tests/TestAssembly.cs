// The program keeps global state (open forms, message boxes, the registry, its database singleton), so test
// classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
