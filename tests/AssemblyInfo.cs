using Xunit;

// The forms share one Mono WinForms driver and the tests share one DataSet per DBConfig: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
