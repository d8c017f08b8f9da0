// Stands in for the local hardware service the client reached through its CarpaServices
// reference (a device read the browser plug-in cannot do). No such service runs here: it reads
// no hardware, so GetLocalHardId answers an empty id, and the login falls back to its own
// "errdisk"/"errmac" values, as it does when the service is absent.
namespace CarpaClient.CarpaServices.BaseService
{
    public class BaseService
    {
        static readonly BaseService instance = new BaseService();

        public static BaseService Instance
        {
            get { return instance; }
        }

        /// <summary>The hardware id as "disk\mac"; empty, since no hardware is read.</summary>
        public string GetLocalHardId()
        {
            return string.Empty;
        }
    }
}
