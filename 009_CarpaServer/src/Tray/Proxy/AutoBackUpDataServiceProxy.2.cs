/*
 * Client proxy for a remote backup service reached at one fixed ajax path. Most remote calls have
 * a pair of methods: one takes a callback and returns at once, the other returns the typed reply
 * directly. Every method builds a HashObject from a key array and a value array, so the key at
 * each index pairs with the value at the same index, then calls Invoke with the remote method name
 * as a string. The class declares no fields, and nothing in it requires one call to run before
 * another.
 */
namespace CarpaServer.Tray.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	
	public partial class AutoBackUpDataServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// The path given to the base constructor is the only address this class supplies; the
		/// methods below pass only a remote method name and arguments.
		/// </summary>
		public AutoBackUpDataServiceProxy() : 
				base("CarpaServer/CarpaServer.Tray.AutoBackUpDataService.ajax")
		{
		}
		
		/// <summary>
		/// Sends an empty HashObject because this remote call takes no arguments; the bool reply
		/// goes to onSuccess.
		/// </summary>
		public void IsWebHostSepre(WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke<bool>("IsWebHostSepre", new HashObject(), onSuccess, null);
		}
		
		/// <summary>
		/// Blocking form of the same call: it returns the bool that Invoke yields rather than
		/// passing it to a callback.
		/// </summary>
		public bool IsWebHostSepre()
		{
			return this.Invoke<bool>("IsWebHostSepre", new HashObject());
		}
		
		/// <summary>
		/// Sends pdata under the key "pdata"; the reply is typed as the non-generic IList, so
		/// callers must cast its items themselves.
		/// </summary>
		public void DataBases(IHashObject pdata, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("DataBases", new HashObject(new string[] {
                            "pdata"}, new object[] {
                            pdata}), onSuccess, null);
		}
		
		/// <summary>
		/// Blocking form; the key string "pdata" is what the remote side receives, so renaming the
		/// C# parameter alone changes nothing on the wire.
		/// </summary>
		public System.Collections.IList DataBases(IHashObject pdata)
		{
			return this.Invoke<System.Collections.IList>("DataBases", new HashObject(new string[] {
                            "pdata"}, new object[] {
                            pdata}));
		}
		
		/// <summary>
		/// Same argument shape as DataBases, but the reply is requested as IHashObject instead of a
		/// list.
		/// </summary>
		public void GetCommand(IHashObject pdata, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			this.Invoke<IHashObject>("GetCommand", new HashObject(new string[] {
                            "pdata"}, new object[] {
                            pdata}), onSuccess, null);
		}
		
		public IHashObject GetCommand(IHashObject pdata)
		{
			return this.Invoke<IHashObject>("GetCommand", new HashObject(new string[] {
                            "pdata"}, new object[] {
                            pdata}));
		}
		
		/// <summary>
		/// The tdata map is sent unchanged under "tdata"; AutoBackUpData below uses the same key
		/// and type, so one map can be passed to both.
		/// </summary>
		public void AutoBackUpDataExists(IHashObject tdata, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke<bool>("AutoBackUpDataExists", new HashObject(new string[] {
                            "tdata"}, new object[] {
                            tdata}), onSuccess, null);
		}
		
		public bool AutoBackUpDataExists(IHashObject tdata)
		{
			return this.Invoke<bool>("AutoBackUpDataExists", new HashObject(new string[] {
                            "tdata"}, new object[] {
                            tdata}));
		}
		
		/// <summary>
		/// Sends tdata exactly as AutoBackUpDataExists does, under the same key, but names a
		/// different remote method; the reply is a bool.
		/// </summary>
		public void AutoBackUpData(IHashObject tdata, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke<bool>("AutoBackUpData", new HashObject(new string[] {
                            "tdata"}, new object[] {
                            tdata}), onSuccess, null);
		}
		
		public bool AutoBackUpData(IHashObject tdata)
		{
			return this.Invoke<bool>("AutoBackUpData", new HashObject(new string[] {
                            "tdata"}, new object[] {
                            tdata}));
		}
		
		/// <summary>
		/// PathExists, DirectoryExists and ExistsDir all send one string and expect a bool, but
		/// under different keys ("datFileName" for the first two, "path" for ExistsDir) and
		/// different remote names, so they are not interchangeable.
		/// </summary>
		public void PathExists(string datFileName, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke<bool>("PathExists", new HashObject(new string[] {
                            "datFileName"}, new object[] {
                            datFileName}), onSuccess, null);
		}
		
		public bool PathExists(string datFileName)
		{
			return this.Invoke<bool>("PathExists", new HashObject(new string[] {
                            "datFileName"}, new object[] {
                            datFileName}));
		}
		
		/// <summary>
		/// Identical to PathExists except for the remote name string; editing that string is the
		/// only thing that changes which remote method runs.
		/// </summary>
		public void DirectoryExists(string datFileName, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke<bool>("DirectoryExists", new HashObject(new string[] {
                            "datFileName"}, new object[] {
                            datFileName}), onSuccess, null);
		}
		
		public bool DirectoryExists(string datFileName)
		{
			return this.Invoke<bool>("DirectoryExists", new HashObject(new string[] {
                            "datFileName"}, new object[] {
                            datFileName}));
		}
		
		/// <summary>
		/// Sends the name under the key "name"; AddJob sends its name under "jobname" instead.
		/// </summary>
		public void ExistsJob(string name, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke<bool>("ExistsJob", new HashObject(new string[] {
                            "name"}, new object[] {
                            name}), onSuccess, null);
		}
		
		public bool ExistsJob(string name)
		{
			return this.Invoke<bool>("ExistsJob", new HashObject(new string[] {
                            "name"}, new object[] {
                            name}));
		}
		
		/// <summary>
		/// Only a callback form exists for this call. Ten values are sent, each under a key spelled
		/// like its parameter; the key array and value array must stay in the same order, since
		/// reordering one without the other pairs values with the wrong keys. The ints h, m, s and
		/// n and the two bools are boxed into the object array.
		/// </summary>
		public void AddJob(string jobname, string dbs, string path, string ext, int h, int m, int s, int n, bool isCrtDir, bool isDel, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke<bool>("AddJob", new HashObject(new string[] {
                            "jobname",
                            "dbs",
                            "path",
                            "ext",
                            "h",
                            "m",
                            "s",
                            "n",
                            "isCrtDir",
                            "isDel"}, new object[] {
                            jobname,
                            dbs,
                            path,
                            ext,
                            h,
                            m,
                            s,
                            n,
                            isCrtDir,
                            isDel}), onSuccess, null);
		}
		
		/// <summary>
		/// Sends jobid as the only argument and types the reply as IHashObject; no blocking
		/// overload is declared.
		/// </summary>
		public void GetJob(string jobid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			this.Invoke<IHashObject>("GetJob", new HashObject(new string[] {
                            "jobid"}, new object[] {
                            jobid}), onSuccess, null);
		}
		
		/// <summary>
		/// Sends the path under "path" and expects a bool; the blocking overload below returns the
		/// same bool directly.
		/// </summary>
		public void ExistsDir(string path, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke<bool>("ExistsDir", new HashObject(new string[] {
                            "path"}, new object[] {
                            path}), onSuccess, null);
		}
		
		public bool ExistsDir(string path)
		{
			return this.Invoke<bool>("ExistsDir", new HashObject(new string[] {
                            "path"}, new object[] {
                            path}));
		}
		
		/// <summary>
		/// Takes no arguments, unlike DataBases, which sends a pdata map, and GetDataBasesParam,
		/// which sends a dbs string.
		/// </summary>
		public void GetDataBases(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("GetDataBases", new HashObject(), onSuccess, null);
		}
		
		public System.Collections.IList GetDataBases()
		{
			return this.Invoke<System.Collections.IList>("GetDataBases", new HashObject());
		}
		
		/// <summary>
		/// dbs is a single string here, the same type AddJob sends under its own "dbs" key; the
		/// reply is an untyped IList.
		/// </summary>
		public void GetDataBasesParam(string dbs, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("GetDataBasesParam", new HashObject(new string[] {
                            "dbs"}, new object[] {
                            dbs}), onSuccess, null);
		}
		
		public System.Collections.IList GetDataBasesParam(string dbs)
		{
			return this.Invoke<System.Collections.IList>("GetDataBasesParam", new HashObject(new string[] {
                            "dbs"}, new object[] {
                            dbs}));
		}
	}
}
