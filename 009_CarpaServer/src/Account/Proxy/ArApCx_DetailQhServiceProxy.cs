/*
 * Client-side stub for the ArApCx_DetailQhService ajax path. Each of its three calls packs its
 * arguments into a HashObject, using the parameter names as keys, and hands onSuccess to the base
 * Invoke.
 */
namespace CarpaServer.Account.Proxy    
{    
    public class ArApCx_DetailQhServiceProxy: Carpa.Net.PageServiceProxy
    {    
            public ArApCx_DetailQhServiceProxy(): base("CarpaServer/CarpaServer.Account.ArApCx_DetailQhService.ajax") {}

            /// <summary>
            /// Sends the whole data map as one entry under key "data". The handler is typed for an
            /// IHashObject result.
            /// </summary>
            public void GetPreArApTotal(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
            {            base.Invoke<Carpa.Collections.IHashObject>("GetPreArApTotal", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess); }        

            /// <summary>
            /// The four strings go under keys of the same names and are paired with them by array
            /// position. The handler expects an int result.
            /// </summary>
            public void DelTeamNo(string billtype, string billnumberid, string id, string flag, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
            {            base.Invoke<int>("DelTeamNo", new Carpa.Collections.HashObject(new string[] { "billtype", "billnumberid", "id", "flag" }, new object[] { billtype, billnumberid, id, flag }), onSuccess); }            

            /// <summary>
            /// Uses the same keys as DelTeamNo, with "teamno" added last. The key and value arrays
            /// must stay the same length and order.
            /// </summary>
            public void AddTeamNo(string billtype, string billnumberid, string id, string flag, string teamno, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
            {            base.Invoke<int>("AddTeamNo", new Carpa.Collections.HashObject(new string[] { "billtype", "billnumberid", "id", "flag", "teamno" }, new object[] { billtype, billnumberid, id, flag, teamno }), onSuccess); }            

            }    
}    
