/*
 * Runs the polling demo, then waits for a key press before exiting.
 */
using System;

namespace Asynchronous_With_Polling
{
    class Program
    {
        static void Main(string[] args)
        {
            Polling.ExecutePollingTechnique();
            Console.ReadKey();
        }
    }
}
