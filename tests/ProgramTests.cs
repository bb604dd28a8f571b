/*
 * xUnit tests that run each sample console program as a separate process and check the lines it
 * prints. Run starts the program through script and mono and gathers its output into a
 * StringBuilder that the output handler and Count share under one lock. It polls that buffer until
 * the expected line appears, sends a key, and asserts that the process ended. AssertPrints and the
 * tests then search the returned text.
 */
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
            // script -c runs mono under a pseudo-terminal, so the program gets a terminal for
            // ReadKey; -e passes on its exit code and /dev/null discards the typescript.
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
                // Polls every 50 ms for at most 30 seconds, then presses the key anyway, so a
                // missing line surfaces as a failed assertion rather than a hang.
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
                // The parameterless wait also blocks until redirected output has been fully read,
                // so the buffer is complete before it is returned.
                process.WaitForExit();
                Assert.True(exited, "The program did not end at a key press:\n" + output);
            }
            return output.ToString();
        }

        static int Count(StringBuilder output, string line)
        {
            // Escape makes the dots in lines such as "Started..." literal; every occurrence in the
            // whole buffer counts.
            lock (output) return Regex.Matches(output.ToString(), Regex.Escape(line)).Count;
        }

        // Runs the program until its last expected line has printed, then checks every line.
        static void AssertPrints(Type type, params string[] lines)
        {
            // Only the last line is awaited, so the others must print before it to be found.
            string output = Run(type, lines[lines.Length - 1]);
            foreach (string line in lines)
            {
                Assert.Contains(line, output);
            }
        }

        [Fact]
        public void EndInvokeReturnsTheSum()
        {
            AssertPrints(typeof(Asynchronous_with_EndInvoke.EndInvoke),
                "BeginInvoke Operation Started...", "EndInvoke Operation Finished...", "Result 60");
        }

        [Fact]
        public void TaskAndFourThreadsEachPrint()
        {
            string output = Run(typeof(Basic_Thread_With_Delegate.BasicThread), "Thread Executed", 5);
            // Run waits for five matches, and this check fails if more printed.
            Assert.Equal(5, Regex.Matches(output, "Thread Executed").Count);
        }

        [Fact]
        public void CallbackPrintsTheResult()
        {
            AssertPrints(typeof(Asynchronous_With_Callback.CallBackOperation),
                "Started Executing Callback Operation...", "Still Executing", "Result : 499505");
        }

        [Fact]
        public void PollingWaitsForTheResult()
        {
            AssertPrints(typeof(Asynchronous_With_Polling.Polling),
                "After BeginInvoke Operation...", "Asynchronous Programming", "Resutl : 4960");
        }
    }
}
