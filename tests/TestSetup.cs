using Xunit;

// The tests share the stand-in boards' serial ports and Mono's one UI thread: they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
