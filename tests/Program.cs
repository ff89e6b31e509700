using System;
using System.Threading;
using Xunit;
using Xunit.Runners;

// The tests share one data folder and one set of windows: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace St07Ap.Tests
{
    // Runs this assembly's xunit tests in-process (dotnet test's host is not usable under Mono).
    static class Program
    {
        static int Main()
        {
            int passed = 0, failed = 0;
            ManualResetEvent done = new ManualResetEvent(false);
            using (AssemblyRunner runner = AssemblyRunner.WithoutAppDomain(typeof(Program).Assembly.Location))
            {
                runner.OnTestPassed = info => { passed++; Console.WriteLine("PASS " + info.TestDisplayName); };
                runner.OnTestFailed = info =>
                {
                    failed++;
                    Console.WriteLine("FAIL " + info.TestDisplayName + ": " + info.ExceptionMessage + "\n" + info.ExceptionStackTrace);
                };
                runner.OnExecutionComplete = info => done.Set();
                runner.Start();
                done.WaitOne();
                while (runner.Status != AssemblyRunnerStatus.Idle)
                    Thread.Sleep(50);
            }
            Console.WriteLine(passed + " passed, " + failed + " failed");
            return failed == 0 && passed > 0 ? 0 : 1;
        }
    }
}
