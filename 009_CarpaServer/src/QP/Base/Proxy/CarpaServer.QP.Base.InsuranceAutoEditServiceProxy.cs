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

namespace CarpaServer.QP.Base.Proxy
{
    /// <summary>
    /// InsuranceAutoEditServiceProxy 代理类。
    /// (注意: 本类由 Carpa.Boot 代码生成工具自动生成, 请不要手动修改它, 手动修改的化, 可能会被工具自动覆盖掉)
    /// </summary>
    public class InsuranceAutoEditServiceProxy : PageServiceProxy 
    {
        /// <summary>
        /// InsuranceAutoEditServiceProxy代理类的构造函数
        /// </summary>
        public InsuranceAutoEditServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Base.InsuranceAutoEditService.ajax")
        {
        }

        /// <summary>
        /// 调用 InsuranceAutoEditService 服务中的 SaveData 方法
        /// </summary>
        public void SaveData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The whole data object travels as the single "data" parameter, and the int result is
            // passed to onSuccess.
            Invoke<int>("SaveData", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }

        /// <summary>
        /// 调用 InsuranceAutoEditService 服务中的 GetBTypeInfo 方法
        /// </summary>
        public void GetBTypeInfo(string PlateNumber, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The key "PlateNumber" keeps its capital letters because it must match the parameter
            // name the server reads.
            Invoke<IHashObject>("GetBTypeInfo", new HashObject(new string[] { "PlateNumber" }, new object[] { PlateNumber }), onSuccess, null);
        }

        /// <summary>
        /// 调用 InsuranceAutoEditService 服务中的 GetBTypeInfo 方法, 并以同步的方式返回结果
        /// </summary>
        public IHashObject GetBTypeInfo(string PlateNumber)
        {
            // This is the same call as the overload above, but the result comes back as the return
            // value instead of through a callback.
            return Invoke<IHashObject>("GetBTypeInfo", new HashObject(new string[] { "PlateNumber" }, new object[] { PlateNumber }));
        }


        /// <summary>
        /// 调用 InsuranceAutoEditService 服务中的 getBase 方法
        /// </summary>
        public void getBase(IHashObject pdata, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // pdata is wrapped under the key "pdata" rather than spread out as separate top-level
            // parameters.
            Invoke<IHashObject>("getBase", new HashObject(new string[] { "pdata" }, new object[] { pdata }), onSuccess, null);
        }

        /// <summary>
        /// 调用 InsuranceAutoEditService 服务中的 getBase 方法, 并以同步的方式返回结果
        /// </summary>
        public IHashObject getBase(IHashObject pdata)
        {
            // This is the synchronous form of getBase. Both forms must send the same method name
            // and key, or they would reach different server entries.
            return Invoke<IHashObject>("getBase", new HashObject(new string[] { "pdata" }, new object[] { pdata }));
        }

    } // InsuranceAutoEditServiceProxy class define end

} // namespace CarpaServer.QP.Base.Proxy


// -----------------------------------------
