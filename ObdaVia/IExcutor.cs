/*
 * Contract for calling a method on a service by string names, plus Ping.
 */
namespace ObdaVia 
{
    interface IExcutor
    {
        object Excute(string serviceType,string method,params string[] jsonParams);
        void Ping();
    }
}
