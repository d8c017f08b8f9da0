/*
 * Forwards expression-related calls to the BuySuggestExpressionService page service. Every method
 * builds a HashObject of named arguments, left empty for the parameterless ones, and passes it
 * with the remote method name and onSuccess to the inherited Invoke. Results therefore come back
 * through the handler and are never returned. The methods share no state beyond the service path
 * fixed in the constructor.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Buy.Proxy
{
    /// <summary>
    ///BuySuggestExpressionService页面服务代理类<br />
    ///BuySuggestExpressionService页面服务代理类
    /// </summary>
    public class BuySuggestExpressionServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// BuySuggestExpressionService页面服务代理类
        /// </summary>
        public BuySuggestExpressionServiceProxy(): base(

        "CarpaServer/CarpaServer.Buy.BuySuggestExpressionService.ajax")
        {
            
        }
        /// <summary>
        /// 获取系统表达式
        /// </summary>
        /// <param name="onSuccess">Post成功执行代码</param>
        public void GetSystemExpressionString(WebServiceSucceedEventHandler<string> onSuccess)
        {
          // The remote call needs no arguments, so an empty HashObject is sent.
          this.Invoke<string>("GetSystemExpressionString",new HashObject(
), onSuccess , null);
        }
      
        /// <summary>
        /// 获取表达式
        /// </summary>
        /// <param name="onSuccess">Post成功执行代码</param>
        public void Select(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
          this.Invoke<IHashObject>("Select",new HashObject(
), onSuccess , null);
        }
      
        /// <summary>
        /// 修改后保存
        /// </summary>
        /// <param name="onSuccess">Post成功执行代码</param>
        public void UpdateExpression(IHashObject obj, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
          this.Invoke<Boolean>("UpdateExpression",new HashObject(
        new String[]{"obj"},
        new Object[]{obj}), onSuccess , null);
        }
      
        /// <summary>
        /// Sends data under the key "data", and the Boolean outcome reaches onSuccess.
        /// </summary>
        public void SetInCheck(IHashObject data, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
          this.Invoke<Boolean>("SetInCheck",new HashObject(
        new String[]{"data"},
        new Object[]{data}), onSuccess , null);
        }
      
        /// <summary>
        /// Uses the same key as SetInCheck but calls a different remote method, and its result is
        /// typed Int32 rather than Boolean.
        /// </summary>
        public void SaveData(IHashObject data, WebServiceSucceedEventHandler<Int32> onSuccess)
        {
          this.Invoke<Int32>("SaveData",new HashObject(
        new String[]{"data"},
        new Object[]{data}), onSuccess , null);
        }
      
        /// <summary>
        /// Passes the expression string for the remote check, and the bool answer arrives through
        /// onSuccess.
        /// </summary>
        public void IsExpression(string expression, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("IsExpression", new HashObject(
      new String[] { "expression" },
      new Object[] { expression }), onSuccess, null);
        }

        public void BianliangList(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("BianliangList", new HashObject(
  ), onSuccess, null);
        }

        /// <summary>
        /// Identical to BianliangList except for the name of the remote method it calls.
        /// </summary>
        public void BianliangList2(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("BianliangList2", new HashObject(
  ), onSuccess, null);
        }

    }
}
