/*
 * Wraps the GetSerialsNumber and Register calls, each taking one hash object. Each call has two
 * forms: a void form that hands the String or Boolean result to onSuccess, and a form that returns
 * the value base.Invoke yields.
 */
namespace CarpaServer.Proxy {
	public class RegisterServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// The path given to the base constructor is the only place this class names its service;
        /// each method passes just an operation name, such as "GetSerialsNumber", plus its
        /// arguments.
        /// </summary>
        public RegisterServiceProxy() : base("CarpaServer/CarpaServer.RegisterService.ajax") { }
        public void GetSerialsNumber(Carpa.Collections.IHashObject Reg, Carpa.Net.WebServiceSucceedEventHandler<System.String> onSuccess) { base.Invoke<System.String>("GetSerialsNumber", new Carpa.Collections.HashObject(new System.String[]{"Reg"}, new System.Object[]{ Reg }), onSuccess, null); }
        public System.String GetSerialsNumber(Carpa.Collections.IHashObject Reg) { return base.Invoke<System.String>("GetSerialsNumber", new Carpa.Collections.HashObject(new System.String[]{"Reg"}, new System.Object[]{ Reg })); }
        public void Register(Carpa.Collections.IHashObject Data, Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess) { base.Invoke<System.Boolean>("Register", new Carpa.Collections.HashObject(new System.String[]{"Data"}, new System.Object[]{ Data }), onSuccess, null); }
        public System.Boolean Register(Carpa.Collections.IHashObject Data) { return base.Invoke<System.Boolean>("Register", new Carpa.Collections.HashObject(new System.String[]{"Data"}, new System.Object[]{ Data })); }
    }
}
