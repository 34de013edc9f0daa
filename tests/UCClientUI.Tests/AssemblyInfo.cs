using Xunit;

// The program keeps its session, device and windows in static fields, as one process does.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
