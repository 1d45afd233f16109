// The tests share one engine, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
