/*
 * Exposes the file upload and download service's remote methods as client calls. Each call packs
 * its arguments into a HashObject keyed by parameter name, and most hand the server's reply to a
 * success callback.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
	public class FileUploadDownServiceProxy : PageServiceProxy
	{
		public FileUploadDownServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.FileUploadDownService.ajax")
		{
		}
		public void GetBaseAttachFiles(WebServiceSucceedEventHandler<IList> onSuccess)
		{
			this.Invoke<IList>("GetBaseAttachFiles", new HashObject(), onSuccess, null);
		}
		/// <summary>
		/// The server's Int32 reply is passed to onSuccess.
		/// </summary>
		public void DeleteRowData(IHashObject row, WebServiceSucceedEventHandler<Int32> onSuccess)
		{
			this.Invoke<Int32>("DeleteRowData", new HashObject(new String[] { "row" }, new Object[] { row }), onSuccess, null);
		}
		public void DelAttachFile(WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke("DelAttachFile", new HashObject(), onSuccess, null);
		}
		/// <summary>
		/// This overload sends the same empty request but registers no callback, so the caller gets
		/// no completion notice.
		/// </summary>
		public void DelAttachFile()
		{
			this.Invoke("DelAttachFile", new HashObject());
		}
		/// <summary>
		/// fileInfo travels under the key "fileInfo".
		/// </summary>
		public void UpLoadSaveData(IHashObject fileInfo, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			this.Invoke<IList>("UpLoadSaveData", new HashObject(new String[] { "fileInfo" }, new Object[] { fileInfo }), onSuccess, null);
		}
	}
}
