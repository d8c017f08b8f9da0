/*
 * Client proxy built on GridModelServiceProxy rather than PageServiceProxy. Its own call, DoSave,
 * comes in callback and returning forms, and both send Data together with ID.
 */
namespace CarpaServer.QP.Base.Proxy
{
    using Carpa.Collections;
    /// <summary>
    /// 维修基础->结算方式档案一级页面服务客户端
    /// </summary>
    public class ETypeItems_EditServiceProxy : QP.Proxy.GridModelServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public ETypeItems_EditServiceProxy() :
            base("CarpaServer/CarpaServer.QP.Base.ETypeItems_EditService.ajax")
        { }//end public ETypeItems_EditServiceProxy()


        /// <summary>
        /// ID is an int boxed into the object array beside the Data hash. The keys "Data" and "ID"
        /// keep the capitalisation of the parameters.
        /// </summary>
        public void DoSave(IHashObject Data, int ID, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("DoSave", new Carpa.Collections.HashObject(new string[] { "Data", "ID" }, new object[] { Data, ID }), onSuccess, null);
        }

         public string DoSave(IHashObject Data, int ID)
        {
            return Invoke<string>("DoSave", new Carpa.Collections.HashObject(new string[] { "Data", "ID" }, new object[] { Data, ID }));
        }

    }//end public class ETypeItems_EditServiceProxy : QP.Proxy.GridModelServiceProxy
}//end namespace CarpaServer.QP.Base.Proxy
