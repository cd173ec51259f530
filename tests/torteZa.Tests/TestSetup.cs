using Xunit;

// The forms share one UI thread's worth of state (open forms, the clipboard, the per-user folder):
// the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
