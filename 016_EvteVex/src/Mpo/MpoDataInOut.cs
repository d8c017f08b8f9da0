/*
 * A client for a remote service reached at a fixed .asmx path under the given base URL. Each
 * public method passes the login code first, plus its own ids, to GetData under a fixed remote
 * method name. GetData invokes the service through WebServiceHelper and turns a non-empty first
 * reply element into an exception. It converts the remaining elements with DataUtils.XmlToList.
 * Errors surface only as exceptions; there is no partial result.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using EvteVex.BaseInfo;
using EvteVex.SysUtils;

namespace EvteVex.Mpo
{
    /// <summary>
    /// 订货会连接(已实现从总部订货会服务器获得数据的方法)
    /// </summary>
    public class MpoDataInOut
    {
         #region 变量
        /// <summary>
        /// 总部订货会服务器连接地址
        /// </summary>
        private string _Url = "";
        /// <summary>
        /// 用户登录代码
        /// </summary>
        private string _LoginCode = "";
        #endregion

        public MpoDataInOut(string Url,string LoginCode)
        {
            // The service path is appended directly, so a base URL that ends in a slash produces a
            // doubled slash.
            this._Url = Url + "/DataInOut/DataInOut.asmx";
            this._LoginCode = LoginCode;
        }

        #region 获取数据
       /// <summary>
       /// 获取数据(返回首项为错误信息，其余为xml数据)
       /// </summary>
       /// <param name="MethodName">方法名</param>
       /// <param name="args"></param>
       /// <returns>转换后的数据列表</returns>
        private IList GetData(string MethodName, object[] args)
        {
            // The service class name is always "DataInOut". The last argument is null.
            object objReturn = WebServiceHelper.InvokeWebService(_Url, "DataInOut", MethodName, args, null);

            // A null reply is reported as a connection failure.
            if (objReturn == null) throw new Exception("未能连接订货会Web服务器。");
            string[] strReturn = objReturn as string[];
            // Element 0 carries error text. When it is non-empty, the whole call fails with that
            // text as the exception message.
            if (!string.IsNullOrEmpty(strReturn[0])) throw new Exception(strReturn[0]);

            // The error slot is dropped before conversion. A reply of ["", x1, x2] passes [x1, x2]
            // to XmlToList.
            strReturn = strReturn.Skip(1).ToArray();
            return DataUtils.XmlToList(strReturn);
        }
        /// <summary>
        /// 获取SKU1列表
        /// </summary>
        /// <param name="MpoId">订货会编号(if 不为空则返回该订货会所有的启用的SKUID)</param>
        /// <returns>SKU1列表</returns>
        public IList GetSKU1(string MpoId = "")
        {
            // The optional MpoId defaults to an empty string and is sent as it is, after the login
            // code.
            return GetData("Out_SKU1", new object[] { _LoginCode, MpoId });
        }
        /// <summary>
        /// 获取SKU2列表
        /// </summary>
        /// <param name="MpoId">订货会编号(if 不为空则返回该订货会所有的启用的SKUID)</param>
        public IList GetSKU2(string MpoId = "")
        {
            // This has the same argument layout as GetSKU1, but calls Out_SKU2.
            return GetData("Out_SKU2", new object[] { _LoginCode, MpoId });
        }
        /// <summary>
        /// 获取订货会客户数据
        /// </summary>
        /// <param name="MpoId">订货会编号(if 不为空则返回该订货会所有的启用的客户)</param>
        /// <returns></returns>
        public IList GetCustomer(string MpoId = "")
        {
            return GetData("Out_Customer", new object[] { _LoginCode, MpoId });
        }
        /// <summary>
        /// 获取订货会
        /// </summary>
        public IList GetMpo()
        {
            // This is the only call that sends the login code alone.
            return GetData("Out_Mpo", new object[] { _LoginCode });
        }
        /// <summary>
        /// 获取订货会选货
        /// </summary>
        /// <param name="MpoId">订货会编号</param>
        /// <returns>选货</returns>
        public IList GetPrototype(string MpoId)
        {
            return GetData("Out_Prototype", new object[] { _LoginCode, MpoId });
        }
        /// <summary>
        /// 选货SKU1数据
        /// </summary>
        /// <param name="PtId">选货编号</param>
        public IList PrototypeSKU1(string PtId)
        {
            // This method and PrototypeSKU2 take a prototype id rather than an MpoId.
            return GetData("Out_PrototypeSKU1", new object[] { _LoginCode, PtId });
        }
        /// <summary>
        /// 选货SKU2数据
        /// </summary>
        /// <param name="PtId">选货编号</param>
        public IList PrototypeSKU2(string PtId)
        {
            return GetData("Out_PrototypeSKU2", new object[] { _LoginCode, PtId });
        }
        /// <summary>
        /// 获取本订货会客户订单列表
        /// </summary>
        /// <param name="MpoId">订货会编号</param>
        /// <param name="CtmId">客户编号(为空则查询本订货会下所有订单)</param>
        /// <returns>订单列表(订单编号,订单日期，状态，单别)</returns>
        public IList GetOrderList(string MpoId,string CtmId = "")
        {
            // The argument order is login code, MpoId, then CtmId, which defaults to empty.
            return GetData("Out_OrderList", new object[] { _LoginCode, MpoId,CtmId});
        }
        
        /// <summary>
        /// 获取订单详情列表
        /// </summary>
        /// <param name="BillNo">订单编号</param>
        /// <returns>订单详情列表</returns>
        public IList GetOrderDetail(string BillNo)
        {
            // The bill number goes after the login code.
            return GetData("Out_Order_Detail", new object[] { _LoginCode,BillNo});
        }

        #endregion
    }
}
