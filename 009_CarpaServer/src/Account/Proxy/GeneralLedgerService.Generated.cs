using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
    /// <summary>
    /// 多栏明细账“多栏明细账公共后台服务类”类。<br />
    /// </summary>
    public class GeneralLedgerServiceProxy : PageServiceProxy
    {

        #region 构造函数


        /// <summary>
        /// 初始化一个 GeneralLedgerServiceProxy 类型的新实例。<br />
        /// </summary>
        public GeneralLedgerServiceProxy()
            : base("CarpaServer/CarpaServer.Account.GeneralLedgerService.ajax")
        {
        }

        #endregion

        #region 方法


        /// <summary>
        /// GetAllAtypeIds（GetAllAtypeIds)。<br />
        /// </summary>
        /// <param name="atypeid">atypeid参数。<br /></param>
        /// <param name="stypeid">stypeid参数。<br /></param>
        /// <param name="onSuccess">回调函数。<br /></param>
        public void GetAllAtypeIds(string atypeid, string stypeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // 构造参数
            string serviceMethod = "GetAllAtypeIds";
            // The keys "atypeid" and "stypeid" must match the server method's parameter names,
            // since the call passes arguments by name.
            IHashObject serviceMethodParams = new HashObject(new string[] { "atypeid", "stypeid" }, new object[] { atypeid, stypeid });
            // 异步调用服务器端方法
            base.Invoke<string>(serviceMethod, serviceMethodParams, onSuccess);
        }

        /// <summary>
        /// GetAllAtypeIds（GetAllAtypeIds)。<br />
        /// </summary>
        /// <param name="atypeid">atypeid参数。<br /></param>
        /// <param name="stypeid">stypeid参数。<br /></param>
        /// <returns>返回一个 System.String 的值。<br /></returns>
        public string GetAllAtypeIds(string atypeid, string stypeid)
        {
            // 构造参数
            string serviceMethod = "GetAllAtypeIds";
            // This overload waits for the server and returns the string, while the other returns
            // at once and gives the result to onSuccess.
            IHashObject serviceMethodParams = new HashObject(new string[] { "atypeid", "stypeid" }, new object[] { atypeid, stypeid });
            // 调用服务器端方法
            return base.Invoke<string>(serviceMethod, serviceMethodParams);
        }
        #endregion

    }

}
