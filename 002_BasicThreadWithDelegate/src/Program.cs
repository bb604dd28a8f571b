/*
 * Starts five background prints of the message, then waits for a key.
 */
namespace Basic_Thread_With_Delegate
{
    using System;

    class Program
    {
        static void Main(string[] args)
        {
            BasicThread th = new BasicThread();
            th.StartThreadWithDelegate();
            th.ThreadWithAnonymousMethod();
            th.ThreadWithLambdaExpression();
            // Without this wait, the process could end before the thread-pool task prints.
            Console.ReadKey();
        }
    }
}
