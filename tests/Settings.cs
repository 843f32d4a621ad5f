// The game keeps state in statics across scenes, as Unity games do, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
