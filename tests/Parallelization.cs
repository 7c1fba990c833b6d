// Windows Forms, Mono's registry and the files under / are shared by the tests: run them one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
