/*
 * Entry point that runs the socket listener's blocking accept loop until it ends.
 */
namespace i15DMS
{
    class Program
    {
        static void Main()
        {
            AsynchronousSocketListener.StartListening();
        }
    }
}
