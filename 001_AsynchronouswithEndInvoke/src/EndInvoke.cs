/*
 * Declares a delegate shape matching a static method that adds a range of integers to a starting
 * number and returns the total.
 */
namespace Asynchronous_with_EndInvoke
{
    public delegate int MyMessageDelegate(int numberOfTimes, int number);
    public class EndInvoke
    {
        public static int ShowMessage(int numberOfTimes, int number)
        {
            // The bound is inclusive, so for (10, 5) this adds 0 through 10 (55) to 5, giving 60.
            for (int i = 0; i <= numberOfTimes; i++)
            {
                number += i;
            }
            return number;
        }
    }
}
