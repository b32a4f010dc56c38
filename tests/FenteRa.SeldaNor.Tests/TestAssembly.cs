using Xunit;

// The programs share one user data folder (spool, retry, dashboard) per machine user, as they do when installed:
// tests that touch it must not run at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
