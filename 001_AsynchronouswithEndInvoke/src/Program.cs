using System;

namespace Asynchronous_with_EndInvoke
{
    class Program
    {
        static void Main(string[] args)
        {
            //delegate created
            MyMessageDelegate myMessageDelegate = new MyMessageDelegate(EndInvoke.ShowMessage);
            //We are calling BeginInvoke
            //we don't want to call a callback method too
            Console.WriteLine("BeginInvoke Operation Started...");
            // Runs ShowMessage on a thread-pool thread. With no callback or state, the result
            // comes only from EndInvoke. Delegate BeginInvoke works on .NET Framework, not .NET
            // Core.
            IAsyncResult asyncResultObj = myMessageDelegate.BeginInvoke(10, 5, null, null);
            // This line may print before or after the sum finishes.
            Console.WriteLine("After BeginInvoke Iperation....");

            //after finishing Job on main thread
            //We are setting the point at which my thread is going to wait for the other thread: We are calling EndInvoke here
            int result = myMessageDelegate.EndInvoke(asyncResultObj);
            // Reached only after EndInvoke has blocked until the sum completes.
            Console.WriteLine("EndInvoke Operation Finished...");
            Console.WriteLine("Result {0}",result);
            Console.ReadKey();
        }
    }
}
