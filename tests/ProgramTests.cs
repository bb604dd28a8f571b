using System;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class ProgramTests
    {
        // Starts the built program in a terminal, as a user does, waits until its result line has
        // printed the given number of times, presses a key for its Console.ReadKey and returns
        // what it printed.
        static string Run(Type type, string result, int times = 1)
        {
            var output = new StringBuilder();
            var info = new ProcessStartInfo("script", "-qfec \"mono '" + type.Assembly.Location + "'\" /dev/null")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            info.EnvironmentVariables["TERM"] = "xterm";
            using (var process = Process.Start(info))
            {
                process.OutputDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
                process.BeginOutputReadLine();
                var watch = Stopwatch.StartNew();
                while (Count(output, result) < times && watch.Elapsed < TimeSpan.FromSeconds(30))
                {
                    System.Threading.Thread.Sleep(50);
                }
                process.StandardInput.Write("x");
                process.StandardInput.Flush();
                bool exited = process.WaitForExit(30000);
                if (!exited)
                {
                    process.Kill();
                }
                process.WaitForExit();
                Assert.True(exited, "The program did not end at a key press:\n" + output);
            }
            return output.ToString();
        }

        static int Count(StringBuilder output, string line)
        {
            lock (output) return Regex.Matches(output.ToString(), Regex.Escape(line)).Count;
        }

        [Fact]
        public void EndInvokeReturnsTheSum()
        {
            string output = Run(typeof(Asynchronous_with_EndInvoke.EndInvoke), "Result 60");
            Assert.Contains("BeginInvoke Operation Started...", output);
            Assert.Contains("EndInvoke Operation Finished...", output);
            Assert.Contains("Result 60", output);
        }

        [Fact]
        public void TaskAndFourThreadsEachPrint()
        {
            string output = Run(typeof(Basic_Thread_With_Delegate.BasicThread), "Thread Executed", 5);
            Assert.Equal(5, Regex.Matches(output, "Thread Executed").Count);
        }

        [Fact]
        public void CallbackPrintsTheResult()
        {
            string output = Run(typeof(Asynchronous_With_Callback.CallBackOperation), "Result : 499505");
            Assert.Contains("Started Executing Callback Operation...", output);
            Assert.Contains("Still Executing", output);
            Assert.Contains("Result : 499505", output);
        }

        [Fact]
        public void PollingWaitsForTheResult()
        {
            string output = Run(typeof(Asynchronous_With_Polling.Polling), "Resutl : 4960");
            Assert.Contains("After BeginInvoke Operation...", output);
            Assert.Contains("Asynchronous Programming", output);
            Assert.Contains("Resutl : 4960", output);
        }
    }
}
