using Xunit;

// The logs are process-wide singletons: tests that attach formatters to them run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
