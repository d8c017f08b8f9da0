/*
 * Client-side calls to a remote attendance data service. Each method puts its arguments into a
 * HashObject keyed by argument name and hands it, with an operation name string, to the inherited
 * Invoke. IsWebHostSepre and backupData each have two forms: one passes an onSuccess callback and
 * null and returns nothing, and the other returns Invoke's typed result directly. DelBill has only
 * the callback form.
 */
using System;
using System.Net.Sockets;
using Carpa.Collections;
using Carpa.IO;
using Carpa.Logging;
using Carpa.Messaging;
using Carpa.Net;
using Carpa.Reflection;
using Carpa.Runtime;
using Carpa.Serializer;

namespace CarpaServer.Attendance.Proxy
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
    public class AttendanceDataClearServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// The path ends in the service's namespace-qualified name plus .ajax. Every call below
        /// goes through the base class using this one string.
        /// </summary>
        public AttendanceDataClearServiceProxy() : base("CarpaServer/CarpaServer.Attendance.AttendanceDataClearService.ajax") { }
        /// <summary>
        /// DelBill uses the non-generic Invoke, so onSuccess gets no typed result. The list object
        /// is placed into the HashObject under the key monthlist as it is, with no checks here.
        /// </summary>
        public void DelBill(System.Collections.IList monthlist
            , WebServiceSucceedEventHandler onSuccess)
        {base.Invoke("DelBill", new Carpa.Collections.HashObject(new string[]{"monthlist"}, new object[]{monthlist}), onSuccess, null);}
        /// <summary>
        /// Even calls without arguments send an empty HashObject rather than null.
        /// </summary>
        public void IsWebHostSepre(WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {base.Invoke<System.Boolean>("IsWebHostSepre", new Carpa.Collections.HashObject(), onSuccess, null);}
		public System.Boolean IsWebHostSepre()
		{return base.Invoke<System.Boolean>("IsWebHostSepre", new Carpa.Collections.HashObject());}
        public void backupData(WebServiceSucceedEventHandler<System.String> onSuccess)
        {base.Invoke<System.String>("backupData", new Carpa.Collections.HashObject(), onSuccess, null);}
		public System.String backupData()
		{return base.Invoke<System.String>("backupData", new Carpa.Collections.HashObject());}
    }
}
