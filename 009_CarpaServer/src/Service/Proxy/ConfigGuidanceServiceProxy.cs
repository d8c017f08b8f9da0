/*******************************************************************************
*** 文 件 名 : ConfigGuidanceServiceProxy.cs
*** 功能描述 : 配置导航服务适配程序
            (服务路径：CarpaServer/CarpaServer.Service.ConfigGuidanceService.ajax)
*** 完成日期 : 2022-11-18 14:17:08
*** 版    本 : v1.0
*******************************************************************************/

using System.Collections.Generic;
using System.Collections;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// Proxy for the ConfigGuidanceService path, covering database instance lookup, connection
    /// details, database type, data saving and a connect-and-bind call.
    /// </summary>
    public class ConfigGuidanceServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The path given here is where every call below is sent.
        /// </summary>
        public ConfigGuidanceServiceProxy()
            : base("CarpaServer/CarpaServer.Service.ConfigGuidanceService.ajax")
        {
        }
        /// <summary>
        /// 获取当前选中的数据库实例名
        /// </summary>
        /// <param name="onSuccess"></param>
        public void CurrentDBInstance(WebServiceSucceedEventHandler<string> onSuccess)
        {
            // Sends no arguments, and the string reply goes to onSuccess.
            this.Invoke<string>("CurrentDBInstance", new HashObject()
                , onSuccess, null);
        }
        public string CurrentDBInstance()
        {
            // Blocking form: the instance name comes back as the return value of Invoke.
            return this.Invoke<string>("CurrentDBInstance", new HashObject());
        }
        /// <summary>
        /// 保存数据库信息
        /// </summary>
        /// <param name="instanceName">连接名</param>
        /// <param name="userName">账号名</param>
        /// <param name="pwd">密码</param>
        /// <param name="onSuccess"></param>
        public void SetDBConnSessionInfo(string instanceName, string userName, string pwd, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // instanceName, userName and pwd are sent as plain strings under those keys, and the
            // bool reply reaches onSuccess.
            this.Invoke<bool>("SetDBConnSessionInfo", new HashObject("instanceName"
                , instanceName, "userName"
                    , userName, "pwd"
                    , pwd)
                , onSuccess, null);
        }
        public void SetDBType(bool isLocalDB, WebServiceSucceedEventHandler onSuccess)
        {
            // Uses the non-generic Invoke, so onSuccess receives no typed value; only the
            // isLocalDB flag is sent.
            this.Invoke("SetDBType", new HashObject("isLocalDB"
                , isLocalDB)
                , onSuccess, null);
        }
        public void SetDBType(bool isLocalDB)
        {
            // Form without a handler: it sends the same flag, and the method returns nothing to
            // its caller.
            this.Invoke("SetDBType", new HashObject("isLocalDB"
                , isLocalDB));
        }

        public void Add(IList data, IHashObject pageParams, WebServiceSucceedEventHandler onSuccess)
        {
            // The data list and pageParams go out in one request, with no typed result for
            // onSuccess.
            this.Invoke("Add", new HashObject("data"
                    , data, "pageParams"
                    , pageParams)
                , onSuccess, null);
        }

        public void SaveDataInSession(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            // Sends one data object under the key "data", and no typed reply comes back.
            this.Invoke("SaveDataInSession", new HashObject("data"
                    , data)
                , onSuccess, null);
        }

        public void ConnAndBindZT(bool isLocalDB, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // Takes the same isLocalDB flag as SetDBType and delivers an IList to onSuccess.
            this.Invoke<IList>("ConnAndBindZT", new HashObject("isLocalDB"
                , isLocalDB)
                , onSuccess, null);
        }
        public IList ConnAndBindZT(bool isLocalDB)
        {
            // Blocking form that returns the IList directly from Invoke.
            return this.Invoke<IList>("ConnAndBindZT", new HashObject("isLocalDB"
                , isLocalDB));
        }
    }
}
