/*
 * Client proxy for the tray's AutoBackUpDataService. Its calls cover host, database, path,
 * directory and job checks, plus backing up data and adding or fetching jobs. Every method names
 * its remote operation by string and passes its arguments in a HashObject keyed by parameter name.
 * Most operations come in two overloads: one hands onSuccess to the base Invoke, and the other
 * returns the typed result directly. AddJob and GetJob exist only in callback form. Maps travel
 * under shared keys: "pdata" for DataBases and GetCommand, and "tdata" for the two backup calls.
 */
namespace CarpaServer.Tray.Proxy    
{    
    public class AutoBackUpDataServiceProxy: Carpa.Net.PageServiceProxy
    {    
            public AutoBackUpDataServiceProxy(): base("CarpaServer/CarpaServer.Tray.AutoBackUpDataService.ajax") {}

            /// <summary>
            /// Takes no arguments, so an empty HashObject is sent, and a bool result is expected.
            /// </summary>
            public void IsWebHostSepre(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
            {            base.Invoke<bool>("IsWebHostSepre", new Carpa.Collections.HashObject(), onSuccess); }        

            public bool IsWebHostSepre()
            {            return base.Invoke<bool>("IsWebHostSepre", new Carpa.Collections.HashObject()); }        

            /// <summary>
            /// DataBases and GetCommand take the same pdata map but differ in result type. This one
            /// returns an IList, while GetCommand returns an IHashObject.
            /// </summary>
            public void DataBases(Carpa.Collections.IHashObject pdata, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
            {            base.Invoke<System.Collections.IList>("DataBases", new Carpa.Collections.HashObject(new string[] { "pdata" }, new object[] { pdata }), onSuccess); }            

            public System.Collections.IList DataBases(Carpa.Collections.IHashObject pdata)
            {            return base.Invoke<System.Collections.IList>("DataBases", new Carpa.Collections.HashObject(new string[] { "pdata" }, new object[] { pdata })); }            

            /// <summary>
            /// Both GetCommand overloads send the map under "pdata". A change to that key has to be
            /// made in both.
            /// </summary>
            public void GetCommand(Carpa.Collections.IHashObject pdata, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
            {            base.Invoke<Carpa.Collections.IHashObject>("GetCommand", new Carpa.Collections.HashObject(new string[] { "pdata" }, new object[] { pdata }), onSuccess); }            

            public Carpa.Collections.IHashObject GetCommand(Carpa.Collections.IHashObject pdata)
            {            return base.Invoke<Carpa.Collections.IHashObject>("GetCommand", new Carpa.Collections.HashObject(new string[] { "pdata" }, new object[] { pdata })); }            

            /// <summary>
            /// AutoBackUpDataExists and AutoBackUpData both send their map under "tdata" and expect
            /// a bool, so one map can be passed to each in turn.
            /// </summary>
            public void AutoBackUpDataExists(Carpa.Collections.IHashObject tdata, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
            {            base.Invoke<bool>("AutoBackUpDataExists", new Carpa.Collections.HashObject(new string[] { "tdata" }, new object[] { tdata }), onSuccess); }            

            public bool AutoBackUpDataExists(Carpa.Collections.IHashObject tdata)
            {            return base.Invoke<bool>("AutoBackUpDataExists", new Carpa.Collections.HashObject(new string[] { "tdata" }, new object[] { tdata })); }            

            /// <summary>
            /// Shares its remote name with the returning overload below; only the presence of
            /// onSuccess tells the two apart.
            /// </summary>
            public void AutoBackUpData(Carpa.Collections.IHashObject tdata, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
            {            base.Invoke<bool>("AutoBackUpData", new Carpa.Collections.HashObject(new string[] { "tdata" }, new object[] { tdata }), onSuccess); }        

            public bool AutoBackUpData(Carpa.Collections.IHashObject tdata)
            {            return base.Invoke<bool>("AutoBackUpData", new Carpa.Collections.HashObject(new string[] { "tdata" }, new object[] { tdata })); }        

            /// <summary>
            /// PathExists and DirectoryExists both send the name under key "datFileName". Only the
            /// remote operation name distinguishes them.
            /// </summary>
            public void PathExists(string datFileName, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
            {            base.Invoke<bool>("PathExists", new Carpa.Collections.HashObject(new string[] { "datFileName" }, new object[] { datFileName }), onSuccess); }            

            public bool PathExists(string datFileName)
            {            return base.Invoke<bool>("PathExists", new Carpa.Collections.HashObject(new string[] { "datFileName" }, new object[] { datFileName })); }            

            /// <summary>
            /// This uses the same key as PathExists, while ExistsDir sends its value under "path".
            /// </summary>
            public void DirectoryExists(string datFileName, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
            {            base.Invoke<bool>("DirectoryExists", new Carpa.Collections.HashObject(new string[] { "datFileName" }, new object[] { datFileName }), onSuccess); }            

            public bool DirectoryExists(string datFileName)
            {            return base.Invoke<bool>("DirectoryExists", new Carpa.Collections.HashObject(new string[] { "datFileName" }, new object[] { datFileName })); }            

            /// <summary>
            /// Checks a job by the string under key "name". AddJob sends its job name under
            /// "jobname" instead.
            /// </summary>
            public void ExistsJob(string name, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
            {            base.Invoke<bool>("ExistsJob", new Carpa.Collections.HashObject(new string[] { "name" }, new object[] { name }), onSuccess); }            

            public bool ExistsJob(string name)
            {            return base.Invoke<bool>("ExistsJob", new Carpa.Collections.HashObject(new string[] { "name" }, new object[] { name })); }            

            /// <summary>
            /// Ten values are paired with ten keys by position, with the ints and bools boxed into
            /// the object array. h, m, s and n go under keys of the same letters. Adding or moving
            /// a parameter needs the same change in both arrays.
            /// </summary>
            public void AddJob(string jobname, string dbs, string path, string ext, int h, int m, int s, int n, bool isCrtDir, bool isDel, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
            {            base.Invoke<bool>("AddJob", new Carpa.Collections.HashObject(new string[] { "jobname", "dbs", "path", "ext", "h", "m", "s", "n", "isCrtDir", "isDel" }, new object[] { jobname, dbs, path, ext, h, m, s, n, isCrtDir, isDel }), onSuccess); }        

            /// <summary>
            /// This call is callback-only. It looks up by the jobid string and expects an
            /// IHashObject.
            /// </summary>
            public void GetJob(string jobid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
            {            base.Invoke<Carpa.Collections.IHashObject>("GetJob", new Carpa.Collections.HashObject(new string[] { "jobid" }, new object[] { jobid }), onSuccess); }            

            /// <summary>
            /// ExistsDir sends key "path" and expects a bool in both overloads.
            /// </summary>
            public void ExistsDir(string path, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
            {            base.Invoke<bool>("ExistsDir", new Carpa.Collections.HashObject(new string[] { "path" }, new object[] { path }), onSuccess); }            

            public bool ExistsDir(string path)
            {            return base.Invoke<bool>("ExistsDir", new Carpa.Collections.HashObject(new string[] { "path" }, new object[] { path })); }            

            /// <summary>
            /// GetDataBases sends no arguments, while GetDataBasesParam adds "dbs". Both expect an
            /// IList.
            /// </summary>
            public void GetDataBases(Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
            {            base.Invoke<System.Collections.IList>("GetDataBases", new Carpa.Collections.HashObject(), onSuccess); }            

            public System.Collections.IList GetDataBases()
            {            return base.Invoke<System.Collections.IList>("GetDataBases", new Carpa.Collections.HashObject()); }            

            /// <summary>
            /// Here dbs is a single string, the same type AddJob sends under its own "dbs" key.
            /// </summary>
            public void GetDataBasesParam(string dbs, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
            {            base.Invoke<System.Collections.IList>("GetDataBasesParam", new Carpa.Collections.HashObject(new string[] { "dbs" }, new object[] { dbs }), onSuccess); }            

            public System.Collections.IList GetDataBasesParam(string dbs)
            {            return base.Invoke<System.Collections.IList>("GetDataBasesParam", new Carpa.Collections.HashObject(new string[] { "dbs" }, new object[] { dbs })); }            

            }    
}    
