/*
 * Client proxy with one remote call. SetBankCard wraps the caller's data object under the key data
 * and calls the SetBankCard operation on the endpoint set in the constructor, reporting a Boolean
 * to onSuccess.
 */
using System;
using System.Net.Sockets;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    ///<summary>
    ///服务代理类
    ///<remarks>
    ///此类是由通由代码生成工具自动生成
    ///作为客户端和服务端的媒介，把客户端Invoke的方法传送到服务端，
    ///然后由底层把方法转化为webservice，传送到CarpaServer中去，
    ///进而取得Server中的成果，发送回客户端
    ///</remarks>
    ///</summary>
    public class PosBankCardSetServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PosBankCardSetServiceProxy() : base("CarpaServer/CarpaServer.Base.PosBankCardSetService.ajax") { }
        /// <summary>
        /// Only a callback form exists, so callers cannot get the Boolean back synchronously. Null
        /// is passed as the last Invoke argument.
        /// </summary>
        public void SetBankCard(Carpa.Collections.IHashObject data
            , WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {base.Invoke<System.Boolean>("SetBankCard", new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);}
    }
}
