// The program's parts are singletons that share one box, one log and one configuration.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
