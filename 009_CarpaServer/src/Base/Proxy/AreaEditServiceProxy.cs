/*
 * Client proxy for area editing that sends every call to the AreaEditService ajax path, wrapping
 * its one map under key "obj". The existence checks come in two forms: one passes onSuccess to the
 * base Invoke, and the other returns the string result to the caller. AddCategory, Add and Save
 * exist only in callback form and expect a bool.
 */
namespace CarpaServer.Base.Proxy    
{    
    public class AreaEditServiceProxy: Carpa.Net.PageServiceProxy
    {    
            public AreaEditServiceProxy(): base("CarpaServer/CarpaServer.Base.AreaEditService.ajax") {}

            /// <summary>
            /// In the callback form the string result reaches only onSuccess, since the method
            /// itself returns nothing.
            /// </summary>
            public void ExistsFullName(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
            {            base.Invoke<string>("ExistsFullName", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess); }            

            /// <summary>
            /// This returning overload calls the same remote name. Both overloads must keep the
            /// "ExistsFullName" string and the "obj" key in step.
            /// </summary>
            public string ExistsFullName(Carpa.Collections.IHashObject obj)
            {            return base.Invoke<string>("ExistsFullName", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj })); }            
            public void AddCategory(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
            {            base.Invoke<bool>("AddCategory", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess); }        

            public void Add(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
            {            base.Invoke<bool>("Add", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess); }        

            /// <summary>
            /// Follows the same two-overload pattern as ExistsFullName, under its own remote name.
            /// </summary>
            public void ExistsUserCode(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
            {            base.Invoke<string>("ExistsUserCode", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess); }            

            public string ExistsUserCode(Carpa.Collections.IHashObject obj)
            {            return base.Invoke<string>("ExistsUserCode", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj })); }            

            public void Save(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
            {            base.Invoke<bool>("Save", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess); }            

            }    
}    
