using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.CarMgr.Proxy
{
    /// <summary>
    /// The page service of the client's car edit page (CarMgr/CarEditAction).
    /// </summary>
    public class CarEditServiceProxy : PageServiceProxy
    {
        public CarEditServiceProxy() : base("CarpaServer/CarpaServer.CarMgr.CarEditService.ajax") { }

        /// <summary>
        /// The message naming a car that already has these details ("" when none does).
        /// </summary>
        public void IsExisitsSameCar(IHashObject data, string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("IsExisitsSameCar", new[] { "data", "typeid" }, new object[] { data, typeid }, onSuccess);
        }

        /// <summary>
        /// Whether the employee may drive.
        /// </summary>
        public bool checkDriver(string etypeid)
        {
            return Invoke<bool>("checkDriver", new[] { "etypeid" }, new object[] { etypeid });
        }

        public void Add(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("Add", new[] { "data" }, new object[] { data }, onSuccess);
        }

        public void Save(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("Save", new[] { "data" }, new object[] { data }, onSuccess);
        }

        /// <summary>
        /// The employees matching the filter text.
        /// </summary>
        public System.Collections.IList getBase(IHashObject filter)
        {
            return Invoke<System.Collections.IList>("getBase", new[] { "filter" }, new object[] { filter });
        }
    }
}
