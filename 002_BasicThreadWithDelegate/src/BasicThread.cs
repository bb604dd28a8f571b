/*
 * Prints one console line from background work started three ways: one Task, two threads from
 * anonymous methods and two from lambdas. None of the methods waits, so the lines may appear in
 * any order.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Basic_Thread_With_Delegate
{
    public class BasicThread
    {
        public void StartThreadWithDelegate()
        {
            var t2 = new Task(() =>
            {
                ShowInformation();

            });
            // A Task made by its constructor stays idle until Start queues it.
            t2.Start();
        }

        void ShowInformation()
        {
            Console.WriteLine("Thread Executed");
        }

        public void ThreadWithAnonymousMethod()
        {
            new Thread(delegate() { ShowInformation(); }).Start();
            new Thread(delegate() { ShowInformation(); }).Start();
        }

        public void ThreadWithLambdaExpression()
        {
            new Thread(() => ShowInformation()).Start();
            new Thread(() => ShowInformation()).Start();
        }
    }
}
