/*
 * Client proxy exposing Del and IfHave twice each: a callback overload that passes the reply to
 * onSuccess and an overload that returns it directly.
 */
namespace CarpaServer.QP.Base.Proxy{
    using Carpa.Collections;
    using Carpa.Net;

    public class ETypeItemsServiceProxy : PageServiceProxy
    {

        public ETypeItemsServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Base.ETypeItemsService.ajax")
        {
        }
        
        /// <summary>
        /// The ID string goes out under the key ID and the reply is read as an int.
        /// </summary>
        public void Del( string ID ,WebServiceSucceedEventHandler<int> onSuccess )
        {
            this.Invoke<int>("Del", new HashObject(new string[] { "ID" }, new object[] { ID }), onSuccess, null);
        }
        
        public int Del( string ID )
        {
            return this.Invoke<int>("Del", new HashObject(new string[] { "ID" }, new object[] { ID }));
        }
        
        /// <summary>
        /// IfHave sends typeid and reads a bool reply.
        /// </summary>
        public void IfHave( string typeid ,WebServiceSucceedEventHandler<bool> onSuccess )
        {
            this.Invoke<bool>("IfHave", new HashObject(new string[] { "typeid" }, new object[] { typeid }), onSuccess, null);
        }
        
        public bool IfHave( string typeid )
        {
            return this.Invoke<bool>("IfHave", new HashObject(new string[] { "typeid" }, new object[] { typeid }));
        }
    }
}
