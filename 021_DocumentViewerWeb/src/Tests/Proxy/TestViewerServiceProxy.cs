/*
 * Proxy for the test viewer service at a fixed .ajax path, offering each of three service methods
 * in two forms. One form takes a string-typed success callback and returns nothing; the other
 * returns the string that Invoke<string> yields. Both forms build the same HashObject of named
 * arguments.
 */
namespace DocumentViewer.Web.Tests.Proxy
{ 
	public class TestViewerServiceProxy
	  : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// <see cref="TestViewerServiceProxy"/>を構築します。
		/// </summary>
		public TestViewerServiceProxy()
		  : base("DocumentViewerWeb/DocumentViewer.Web.Tests.TestViewerService.ajax")
		{
		}

		public void GetXpsFileName1(
			string sourcePath,
			Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess
		)
		{
			this.Invoke<string>("GetXpsFileName1", 
				new Carpa.Collections.HashObject(
					new string[] { "sourcePath"},
					new object[] {sourcePath }
			), 
				onSuccess, null);
		}

		/// <summary>
		/// Sends the same request as the callback overload above, but returns the string result to
		/// the caller instead of passing it to a handler.
		/// </summary>
		public string GetXpsFileName1(
			string sourcePath
		)
		{
			return this.Invoke<string>("GetXpsFileName1", 
				new Carpa.Collections.HashObject(
					new string[] { "sourcePath"},
					new object[] {sourcePath }
			));
		}

		public void GetXpsFileName2(
			string id,
			string fileName,
			Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess
		)
		{
			// The key array and value array both list id before fileName, so any reordering must
			// be made in both arrays.
			this.Invoke<string>("GetXpsFileName2", 
				new Carpa.Collections.HashObject(
					new string[] { "id","fileName"},
					new object[] {id , fileName}
			), 
				onSuccess, null);
		}

		public string GetXpsFileName2(
			string id,
			string fileName
		)
		{
			return this.Invoke<string>("GetXpsFileName2", 
				new Carpa.Collections.HashObject(
					new string[] { "id","fileName"},
					new object[] {id , fileName}
			));
		}

		public void GetXpsFileName3(
			string url,
			Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess
		)
		{
			this.Invoke<string>("GetXpsFileName3", 
				new Carpa.Collections.HashObject(
					new string[] { "url"},
					new object[] {url }
			), 
				onSuccess, null);
		}

		public string GetXpsFileName3(
			string url
		)
		{
			return this.Invoke<string>("GetXpsFileName3", 
				new Carpa.Collections.HashObject(
					new string[] { "url"},
					new object[] {url }
			));
		}
	}
}
