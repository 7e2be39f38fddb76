// The core's facades are static and Mono's in-process WCF servers tie up pool threads on their first
// request, so the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
