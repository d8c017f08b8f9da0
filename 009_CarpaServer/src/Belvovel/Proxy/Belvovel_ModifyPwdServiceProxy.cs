/*
 * Client proxy for ModifyPwd, offered both as a callback call and as an overload that returns the
 * IHashObject reply directly.
 */
namespace CarpaServer.Belvovel.Proxy{

    using Carpa.Collections;
    using Carpa.Net;

    public class Belvovel_ModifyPwdServiceProxy : PageServiceProxy
    {

        public Belvovel_ModifyPwdServiceProxy()
            : base("CarpaServer/CarpaServer.Belvovel.Belvovel_ModifyPwdService.ajax")
        {
        }
        
        public void ModifyPwd( IHashObject data ,WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            this.Invoke<IHashObject>("ModifyPwd", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
        
        /// <summary>
        /// Sends the same single data key as the callback overload; use it where the caller needs
        /// the reply as a return value.
        /// </summary>
        public IHashObject ModifyPwd( IHashObject data )
        {
            return this.Invoke<IHashObject>("ModifyPwd", new HashObject(new string[] { "data" }, new object[] { data }));
        }
    }
}
