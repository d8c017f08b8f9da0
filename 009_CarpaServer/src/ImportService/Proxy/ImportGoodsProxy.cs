/*
 * Exposes the ImportGoods ajax service to client code through paired overloads that build a
 * HashObject of named arguments and pass it, with an operation name, to the base Invoke. Unlike
 * the page proxies beside it, this class derives from WebServiceProxy. Operations with no result
 * use the untyped Invoke and an untyped onSuccess handler, while the rest use Invoke<T> with a
 * matching handler type. GetDetailBill and delDetailBill belong together, the second expected
 * after the first when the page is left.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.ImportService.Proxy
{
    public class ImportGoodsProxy : Carpa.Net.WebServiceProxy
    {
        /// <summary>
        /// The path names the ImportGoods service directly, without the Service suffix that the
        /// page proxies' paths carry.
        /// </summary>
        public ImportGoodsProxy() : 
                base("CarpaServer/CarpaServer.ImportService.ImportGoods.ajax")
        {
        }
        
        /// <summary>
        /// 解析查询出来的数据
        /// </summary>
        /// <param name="sXml">xml字符串</param>
        public void parseXml(string sXml, WebServiceSucceedEventHandler onSuccess)
        {
            // The whole XML text travels as one string value: parseXml("<r/>") builds names
            // {"sXml"} and values {"<r/>"}.
            string[] names = new string[] { 
                    "sXml",
                 };
            object[] values = new object[] { 
                    sXml,
                 };
            // Uses the untyped Invoke, so the handler is not given a typed value.
            base.Invoke("parseXml", new HashObject(names, values), onSuccess);
        }

        /// <summary>
        /// 解析查询出来的数据
        /// </summary>
        /// <param name="sXml">xml字符串</param>
        public void parseXml(string sXml)
        {
            string[] names = new string[] { 
                    "sXml",
                 };
            object[] values = new object[] { 
                    sXml,
                 };
            // With no handler and a void return, the caller gets nothing back from this overload.
            base.Invoke("parseXml", new HashObject(names, values));
        }

        /// <summary>
        /// 刷新缓存
        /// </summary>
        /// <param name="Basetype">传入单据类型</param>
        public void refreshCache(string Basetype, WebServiceSucceedEventHandler onSuccess)
        {
            // The key is spelled Basetype, with a capital B, exactly like the parameter; both
            // refreshCache overloads must keep the same spelling.
            string[] names = new string[] { 
                    "Basetype",
                 };
            object[] values = new object[] { 
                    Basetype,
                 };
            base.Invoke("refreshCache", new HashObject(names, values), onSuccess);
        }

        /// <summary>
        /// 刷新缓存
        /// </summary>
        /// <param name="Basetype">传入单据类型</param>
        public void refreshCache(string Basetype)
        {
            string[] names = new string[] { 
                    "Basetype",
                 };
            object[] values = new object[] { 
                    Basetype,
                 };
            base.Invoke("refreshCache", new HashObject(names, values));
        }

        /// <summary>
        /// 临时记录匹配的表头字段，退出页面调用delDetailBill方法删除数据
        /// </summary>
        public void GetDetailBill(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            // Sends an empty HashObject because the operation takes no arguments; the list it
            // yields is non-generic.
            base.Invoke<System.Collections.IList>("GetDetailBill", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 临时记录匹配的表头字段，退出页面调用delDetailBill方法删除数据
        /// </summary>
        public System.Collections.IList GetDetailBill()
        {
            // Same empty request as the callback overload, with the IList returned to the caller.
            return ((System.Collections.IList)(base.Invoke<System.Collections.IList>("GetDetailBill", new HashObject())));
        }

        /// <summary>
        /// 退出页面的时候删除数据
        /// </summary>
        public void delDetailBill(WebServiceSucceedEventHandler onSuccess)
        {
            // No arguments are sent, so the caller cannot name through this proxy which records to
            // delete.
            base.Invoke("delDetailBill", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 退出页面的时候删除数据
        /// </summary>
        public void delDetailBill()
        {
            base.Invoke("delDetailBill", new HashObject());
        }

        /// <summary>
        /// 获取当前操作人
        /// </summary>
        public void GetOperatorID(WebServiceSucceedEventHandler<string> onSuccess)
        {
            // Typed as string; the operator ID is not passed in but requested from the service.
            base.Invoke<string>("GetOperatorID", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 获取当前操作人
        /// </summary>
        public string GetOperatorID()
        {
            return ((string)(base.Invoke<string>("GetOperatorID", new HashObject())));
        }

        /// <summary>
        /// 导入后生成该单据
        /// </summary>
        /// <param name="billType">传入单据类型</param>
        public void OrderToBillAudit(int billType, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // billType travels as an int here, while refreshCache receives its bill-type argument
            // as a string.
            string[] names = new string[] { 
                    "billType",
                 };
            object[] values = new object[] { 
                    billType,
                 };
            base.Invoke<bool>("OrderToBillAudit", new HashObject(names, values), onSuccess);
        }

        /// <summary>
        /// 导入后生成该单据
        /// </summary>
        /// <param name="billType">传入单据类型</param>
        public bool OrderToBillAudit(int billType)
        {
            string[] names = new string[] { 
                    "billType",
                 };
            object[] values = new object[] { 
                    billType,
                 };
            // Returns the bool produced by the OrderToBillAudit operation, unboxed from Invoke's
            // result.
            return ((bool)(base.Invoke<bool>("OrderToBillAudit", new HashObject(names, values))));
        }
    }
}
