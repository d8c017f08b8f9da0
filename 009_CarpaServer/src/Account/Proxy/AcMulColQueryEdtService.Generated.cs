using System;
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{

    /// <summary>
    /// 多栏明细账设置服务代理类。<br />
    /// </summary>
    public class AcMulColQueryEdtServiceProxy : PageServiceProxy
    {

        #region 构造函数


        /// <summary>
        /// 初始化一个 AcMulColQueryEdtServiceProxy 类型的新实例。<br />
        /// </summary>
        public AcMulColQueryEdtServiceProxy()
            : base("CarpaServer/CarpaServer.Account.AcMulColQueryEdtService.ajax")
        {
        }

        #endregion

        #region 方法


        /// <summary>
        /// GetHasSonAccount（是否存在子节点）。<br />
        /// </summary>
        /// <param name="o">o参数。<br /></param>
        /// <param name="onSuccess">回调函数。<br /></param>
        public void GetHasSonAccount(IHashObject o, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // 构造参数
            string serviceMethod = "GetHasSonAccount";
            // Only an async form exists for this call, so callers have to use the onSuccess
            // callback.
            IHashObject serviceMethodParams = new HashObject(new string[] { "o" }, new object[] { o });
            // 异步调用服务器端方法
            base.Invoke<bool>(serviceMethod, serviceMethodParams, onSuccess);
        }

        /// <summary>
        /// GetAssistDataByTypeid（取得科目的辅助核算数据）。<br />
        /// </summary>
        /// <param name="o">o参数。<br /></param>
        /// <param name="onSuccess">回调函数。<br /></param>
        public void GetAssistDataByTypeid(IHashObject o, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            // 构造参数
            string serviceMethod = "GetAssistDataByTypeid";
            // The whole query is sent as one hash object under the key "o", so the fields inside
            // it must be the ones the server reads.
            IHashObject serviceMethodParams = new HashObject(new string[] { "o" }, new object[] { o });
            // 异步调用服务器端方法
            base.Invoke<System.Collections.IList>(serviceMethod, serviceMethodParams, onSuccess);
        }

        /// <summary>
        /// GetAssistDataByTypeid（取得科目的辅助核算数据）。<br />
        /// </summary>
        /// <param name="o">o参数。<br /></param>
        /// <returns>返回一个 System.Collections.IList 的值。<br /></returns>
        public System.Collections.IList GetAssistDataByTypeid(IHashObject o)
        {
            // 构造参数
            string serviceMethod = "GetAssistDataByTypeid";
            // The result is a non-generic IList, so its items come back as object and the caller
            // must cast them.
            IHashObject serviceMethodParams = new HashObject(new string[] { "o" }, new object[] { o });
            // 调用服务器端方法
            return base.Invoke<System.Collections.IList>(serviceMethod, serviceMethodParams);
        }

        /// <summary>
        /// IsSelfVerify（IsSelfVerify）。<br />
        /// </summary>
        /// <param name="stypeid">stypeid参数。<br /></param>
        /// <param name="onSuccess">回调函数。<br /></param>
        public void IsSelfVerify(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // 构造参数
            string serviceMethod = "IsSelfVerify";
            // A single "stypeid" key is sent; the name must match the server parameter.
            IHashObject serviceMethodParams = new HashObject(new string[] { "stypeid" }, new object[] { stypeid });
            // 异步调用服务器端方法
            base.Invoke<bool>(serviceMethod, serviceMethodParams, onSuccess);
        }

        /// <summary>
        /// IsSelfVerify（IsSelfVerify）。<br />
        /// </summary>
        /// <param name="stypeid">stypeid参数。<br /></param>
        /// <returns>返回一个 System.Boolean 的值。<br /></returns>
        public bool IsSelfVerify(string stypeid)
        {
            // 构造参数
            string serviceMethod = "IsSelfVerify";
            IHashObject serviceMethodParams = new HashObject(new string[] { "stypeid" }, new object[] { stypeid });
            // 调用服务器端方法
            return base.Invoke<bool>(serviceMethod, serviceMethodParams);
        }

        /// <summary>
        /// IsRolePermission（IsRolePermission）。<br />
        /// </summary>
        /// <param name="userId">userId参数。<br /></param>
        /// <param name="stypeId">stypeId参数。<br /></param>
        /// <param name="onSuccess">回调函数。<br /></param>
        public void IsRolePermission(string userId, string stypeId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // 构造参数
            string serviceMethod = "IsRolePermission";
            // The key names keep the mixed case "userId" and "stypeId", which must match the
            // server parameters exactly.
            IHashObject serviceMethodParams = new HashObject(new string[] { "userId", "stypeId" }, new object[] { userId, stypeId });
            // 异步调用服务器端方法
            base.Invoke<bool>(serviceMethod, serviceMethodParams, onSuccess);
        }

        /// <summary>
        /// IsRolePermission（IsRolePermission）。<br />
        /// </summary>
        /// <param name="userId">userId参数。<br /></param>
        /// <param name="stypeId">stypeId参数。<br /></param>
        /// <returns>返回一个 System.Boolean 的值。<br /></returns>
        public bool IsRolePermission(string userId, string stypeId)
        {
            // 构造参数
            string serviceMethod = "IsRolePermission";
            // Blocking form; the bool is returned straight from the server.
            IHashObject serviceMethodParams = new HashObject(new string[] { "userId", "stypeId" }, new object[] { userId, stypeId });
            // 调用服务器端方法
            return base.Invoke<bool>(serviceMethod, serviceMethodParams);
        }

        /// <summary>
        /// GetCountByAccountName（查找是否存在相同科目名称的科目）。<br />
        /// </summary>
        /// <param name="isModify">isModify参数。<br /></param>
        /// <param name="accountname">accountname参数。<br /></param>
        /// <param name="assistid">assistid参数。<br /></param>
        /// <param name="onSuccess">回调函数。<br /></param>
        public void GetCountByAccountName(bool isModify, string accountname, string assistid, WebServiceSucceedEventHandler<object> onSuccess)
        {
            // 构造参数
            string serviceMethod = "GetCountByAccountName";
            // isModify goes over as a bool beside the two strings, and the result comes back
            // untyped as object.
            IHashObject serviceMethodParams = new HashObject(new string[] { "isModify", "accountname", "assistid" }, new object[] { isModify, accountname, assistid });
            // 异步调用服务器端方法
            base.Invoke<object>(serviceMethod, serviceMethodParams, onSuccess);
        }

        /// <summary>
        /// GetCountByAccountName（查找是否存在相同科目名称的科目）。<br />
        /// </summary>
        /// <param name="isModify">isModify参数。<br /></param>
        /// <param name="accountname">accountname参数。<br /></param>
        /// <param name="assistid">assistid参数。<br /></param>
        /// <returns>返回一个 System.Object 的值。<br /></returns>
        public object GetCountByAccountName(bool isModify, string accountname, string assistid)
        {
            // 构造参数
            string serviceMethod = "GetCountByAccountName";
            // The reply is typed object, not an int, so the caller must convert the count it
            // holds.
            IHashObject serviceMethodParams = new HashObject(new string[] { "isModify", "accountname", "assistid" }, new object[] { isModify, accountname, assistid });
            // 调用服务器端方法
            return base.Invoke<object>(serviceMethod, serviceMethodParams);
        }

        /// <summary>
        /// AutoSortData（根据末级科目显示数据）。<br />
        /// </summary>
        /// <param name="o">o参数。<br /></param>
        /// <param name="onSuccess">回调函数。<br /></param>
        public void AutoSortData(IHashObject o, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            // 构造参数
            string serviceMethod = "AutoSortData";
            // Only async; the rows come back as an untyped IList.
            IHashObject serviceMethodParams = new HashObject(new string[] { "o" }, new object[] { o });
            // 异步调用服务器端方法
            base.Invoke<System.Collections.IList>(serviceMethod, serviceMethodParams, onSuccess);
        }

        /// <summary>
        /// GetCurrentPeroidDate（获取当前会计期间的日期）。<br />
        /// </summary>
        /// <param name="stypeid">stypeid参数。<br /></param>
        /// <param name="onSuccess">回调函数。<br /></param>
        public void GetCurrentPeroidDate(string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // 构造参数
            string serviceMethod = "GetCurrentPeroidDate";
            // Only async; the date comes back as a hash object whose keys are set by the server.
            IHashObject serviceMethodParams = new HashObject(new string[] { "stypeid" }, new object[] { stypeid });
            // 异步调用服务器端方法
            base.Invoke<IHashObject>(serviceMethod, serviceMethodParams, onSuccess);
        }

        /// <summary>
        /// Save（保存设置内容时，删除子节点）。<br />
        /// </summary>
        /// <param name="o">o参数。<br /></param>
        /// <param name="list">list参数。<br /></param>
        /// <param name="onSuccess">回调函数。<br /></param>
        public void Save(IHashObject o, System.Collections.IList list, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // 构造参数
            string serviceMethod = "Save";
            // o and list are sent together as one request under the keys "o" and "list"; only an
            // async form exists.
            IHashObject serviceMethodParams = new HashObject(new string[] { "o", "list" }, new object[] { o, list });
            // 异步调用服务器端方法
            base.Invoke<bool>(serviceMethod, serviceMethodParams, onSuccess);
        }
        #endregion

    }

}
