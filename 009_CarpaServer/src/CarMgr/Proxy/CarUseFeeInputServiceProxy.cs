/*
 * Client proxy for the CarUseFeeInputService endpoint that looks up vehicle data by plate number.
 */
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.CarMgr.Proxy
{
    public class CarUseFeeInputServiceProxy : PageServiceProxy
    {
        #region 构造方法
        public CarUseFeeInputServiceProxy()
            : base("CarpaServer/CarpaServer.CarMgr.CarUseFeeInputService.ajax")
        {

        }
        #endregion
        #region 获取车辆信息
        public void SelectCar(string platenumber, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            // Sends the plate number under the key "platenumber". The result reaches onSuccess as
            // a non-generic IList, so callers cast its items themselves.
            base.Invoke("SelectCar", new HashObject(new string[] { "platenumber" }, new object[] { platenumber }), onSuccess, null);
        }
        #endregion
    }
}
