using Carpa.Collections;
using Carpa.Data;
using Galbenia.Web;
using Carpa.Utility;
using Carpa.Net;
using CarpaServer.SalePlan;
using CarpaServer.QP.Pose;
using CarpaServer.Common;
using CarpaServer.Service;
using CarpaServer.Buy;
using CarpaServer.Base;
using CarpaServer.Bx;
using CarpaServer.Buy;
using CarpaServer.CarMgr;
using CarpaServer.QP.Base;
using CarpaServer.Basic;

namespace CarpaServer.OtherInOutBill.Proxy
{
    /// <summary>
    /// OtherOperationSortListServiceProxy 代理类。
    /// (注意: 本类由 Carpa.Boot 代码生成工具自动生成, 请不要手动修改它, 手动修改的化, 可能会被工具自动覆盖掉)
    /// </summary>
    public class OtherOperationSortListServiceProxy : PageServiceProxy 
    {
        /// <summary>
        /// OtherOperationSortListServiceProxy代理类的构造函数
        /// </summary>
        public OtherOperationSortListServiceProxy()
            : base("CarpaServer/CarpaServer.OtherInOutBill.OtherOperationSortListService.ajax")
        {
        }

        /// <summary>
        /// 调用 OtherOperationSortListService 服务中的 Delete 方法
        /// </summary>
        public void Delete(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Delete receives its criteria as one hash under "obj", and the int result is passed
            // to onSuccess. The proxy sends obj as given, with no check of its contents
            // beforehand.
            Invoke<int>("Delete", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
        }


    } // OtherOperationSortListServiceProxy class define end

} // namespace CarpaServer.OtherInOutBill.Proxy


// -----------------------------------------
