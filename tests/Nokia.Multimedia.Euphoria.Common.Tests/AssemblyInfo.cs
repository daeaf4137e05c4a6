using Xunit;

// The library keeps process-wide state (Factory mappings, Counters.Instance, ItunesHelper's paths): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
