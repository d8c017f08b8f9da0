using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy {
    /// <summary>
    /// Proxy for the list of allowed addresses.
    /// </summary>
    public class AddIpAllAddrBaseServiceProxy : Carpa.Net.PageServiceProxy {
        public AddIpAllAddrBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Service.AddIpAllAddrBaseService.ajax") {
        }
        /// <summary>
        /// 每次保存，都要从内存中重新读取数据，不能用之前传过去的data数据
        /// </summary>
        /// <param name="data">IList</param>
        /// <param name="etypeid">the operator whose addresses the operators in data take</param>
        public void Save(IList data, string etypeid, WebServiceSucceedEventHandler onSuccess) {
            // The list is sent whole under the server's name "list"; pass the current list each time, not
            // one sent earlier.
            base.Invoke("Save", new HashObject(new String[] { "list", "etypeid" }, new Object[] { data, etypeid }), onSuccess, null);
        }
    }
}
