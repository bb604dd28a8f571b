/*
 * Runs an integer sum asynchronously through a delegate's BeginInvoke and prints the result from a
 * completion callback while the main thread continues. The callback gets the same delegate back
 * from the AsyncResult so it can call EndInvoke.
 */
using System;
using System.Runtime.Remoting.Messaging;
namespace Asynchronous_With_Callback
{
    public class CallBackOperation
    {
        public delegate int MyCallBackOperationDelegate(int number, int numberOfTimes);
        public static int MyMenthod(int number, int numberOfTimes)
        {
            // Adds 0 through 999 to number, so an input of 5 returns 5 + 499500 = 499505.
            for (int iterator = 0; iterator < 1000; iterator++)
            {
                number = number + iterator;
            }
            return number;
        }
         
        public static void MyCallBackOperation(IAsyncResult asyncResult)
        {
            AsyncResult result = asyncResult as AsyncResult;
            MyCallBackOperationDelegate del = (MyCallBackOperationDelegate)result.AsyncDelegate;
            // EndInvoke is used to collect the result when BeginInvoke is completed.
            int returnValue = del.EndInvoke(asyncResult);
            Console.WriteLine("Result : {0}", returnValue);
        }
    }
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Started Executing Callback Operation...");
            CallBackOperation.MyCallBackOperationDelegate del = new CallBackOperation.MyCallBackOperationDelegate(CallBackOperation.MyMenthod);
            Console.WriteLine("After BeginInvoke Operation");
            // This returns at once, and the callback runs on a thread-pool thread when MyMenthod
            // finishes.
            IAsyncResult asyncResult = del.BeginInvoke(5, 10, new AsyncCallback(CallBackOperation.MyCallBackOperation), del);
            Console.WriteLine("Still Executing");
            // Thread-pool threads are background threads, so waiting here keeps the process alive
            // long enough for the callback to print.
            Console.ReadKey();
        }
    }
}
