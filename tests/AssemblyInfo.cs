using Xunit;

// Under Mono, LiteDB's Rebuild can read short pages while another thread starts a process,
// so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
