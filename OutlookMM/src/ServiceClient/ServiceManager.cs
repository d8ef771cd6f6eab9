/*
 * Declares a class with only an empty parameterless constructor and no state or behaviour.
 */
namespace OutlookMM.ServiceClient
{
    public class ServiceManager
    {
        public ServiceManager()
        {

        }
    }
}
