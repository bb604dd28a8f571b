using System;
namespace Asynchronous_With_Polling
{
    public class Polling
    {
       public delegate int MyPollingDelegate(int number, int numberOfTimes);

       /// <summary>
       /// Adds each value from 0 to numberOfTimes - 1 onto number, so the call below gives 10 +
       /// 4950 = 4960; a zero or negative count returns number unchanged.
       /// </summary>
       public static int MyCalculation(int number,int numberOfTimes)
       {
           for (int a = 0; a < numberOfTimes; a++)
           {
               number += a;
           }
           return number;
       }
       
       public static void ExecutePollingTechnique()
       {
           Console.WriteLine("BeginInvoke Operation Started...");

           MyPollingDelegate mDelegate = new MyPollingDelegate(MyCalculation);

           // Starts executing the method
           IAsyncResult ar = mDelegate.BeginInvoke(10,100, null, null);

           Console.WriteLine("After BeginInvoke Operation...");

           // Checks IsCompleted over and over, printing two lines on each check, until the
           // delegate call finishes, so this thread keeps working meanwhile.
           while (!ar.IsCompleted)
           {
               Console.WriteLine("Still in progress...");
               Console.WriteLine("I am working other operation...");
           }

           Console.WriteLine("Asynchronous Programming");


           //Returns the values from the method
           long res = mDelegate.EndInvoke(ar);
           // The result was read back through EndInvoke with the same IAsyncResult; here it prints
           // 4960.
           Console.WriteLine("Resutl : {0}", res);     

       }  
   
    }
}
