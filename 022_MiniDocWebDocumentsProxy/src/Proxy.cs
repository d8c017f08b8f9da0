/*
 * Client-side proxies that forward calls to server services, plus the IDocument entity interface
 * they send. Each proxy class derives from PageServiceProxy and passes its service's ".ajax" path
 * to the base constructor. Each of its methods packs its arguments into a HashObject, built from a
 * names array and a values array written in the same order, and then calls Invoke with the remote
 * method name. Methods that take an onSuccess handler hand the result to that handler. The
 * overloads without one return the result directly from base.Invoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;
using MiniDocWeb.Model.Proxy;

namespace MiniDocWeb.Documents.Proxy
{
	/// <summary>
	/// Proxy for the DocDownLoadService path; it adds no methods, so any calls go through the
	/// members inherited from PageServiceProxy.
	/// </summary>
	public class DocDownLoadServiceProxy : PageServiceProxy
	{
		public DocDownLoadServiceProxy () : base ("MiniDocWeb/MiniDocWeb.Documents.DocDownLoadService.ajax")
		{
		}
	
	}
}
	
namespace MiniDocWeb.Documents.Proxy
{
	/// <summary>
	/// Proxy for DocAndImgShowService, with preview and count calls keyed by a UInt64 document id.
	/// </summary>
	public class DocAndImgShowServiceProxy : PageServiceProxy
	{
		public DocAndImgShowServiceProxy () : base ("MiniDocWeb/MiniDocWeb.Documents.DocAndImgShowService.ajax")
		{
		}
	
		/// <summary>
		/// Callback form of PreviewFile: the String result reaches onSuccess rather than the
		/// caller. The keys "id" and "fileName" are separate string literals, so renaming a C#
		/// parameter does not change what is sent, but editing a literal does.
		/// </summary>
		public void PreviewFile (System.UInt64 id, System.String fileName, WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			this.Invoke<System.String> ("PreviewFile", new HashObject (new System.String[] { "id", "fileName" }, new System.Object[] { id, fileName }), onSuccess);
		}
	
		/// <summary>
		/// Blocking form of PreviewFile that sends the same two-key payload and returns the String
		/// from base.Invoke to the caller.
		/// </summary>
		public System.String PreviewFile (System.UInt64 id, System.String fileName)
		{
			return base.Invoke<System.String> ("PreviewFile", new HashObject (new System.String[] { "id", "fileName" }, new System.Object[] { id, fileName }));
		}
	
		/// <summary>
		/// Sends only the "id" key; the handler is typed to receive an Int32 result.
		/// </summary>
		public void GetDocCount (System.UInt64 id, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			this.Invoke<System.Int32> ("GetDocCount", new HashObject (new System.String[] { "id" }, new System.Object[] { id }), onSuccess);
		}
	
	}
}
	
namespace MiniDocWeb.Documents.Proxy
{
	/// <summary>
	/// Proxy for DocUpdateNameService. Unlike most proxies in this file, it takes its document id
	/// as a String rather than a UInt64.
	/// </summary>
	public class DocUpdateNameServiceProxy : PageServiceProxy
	{
		public DocUpdateNameServiceProxy () : base ("MiniDocWeb/MiniDocWeb.Documents.DocUpdateNameService.ajax")
		{
		}
	
		/// <summary>
		/// Uses the untyped WebServiceSucceedEventHandler, so no result value is passed back to
		/// onSuccess.
		/// </summary>
		public void UpdateDocName (System.String docName, System.String docId, WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke ("UpdateDocName", new HashObject (new System.String[] { "docName", "docId" }, new System.Object[] { docName, docId }), onSuccess);
		}
	
	}
}
	
namespace MiniDocWeb.Documents.Proxy
{
	/// <summary>
	/// Proxy for DocShowService, with callback and blocking forms of two methods that return String
	/// results.
	/// </summary>
	public class DocShowServiceProxy : PageServiceProxy
	{
		public DocShowServiceProxy () : base ("MiniDocWeb/MiniDocWeb.Documents.DocShowService.ajax")
		{
		}
	
		/// <summary>
		/// Callback form; it shares its payload layout ("id", "fileName") with the blocking
		/// overload below, so any change to the keys must be made in both.
		/// </summary>
		public void GetXpsFileName (System.UInt64 id, System.String fileName, WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			this.Invoke<System.String> ("GetXpsFileName", new HashObject (new System.String[] { "id", "fileName" }, new System.Object[] { id, fileName }), onSuccess);
		}
	
		public System.String GetXpsFileName (System.UInt64 id, System.String fileName)
		{
			return base.Invoke<System.String> ("GetXpsFileName", new HashObject (new System.String[] { "id", "fileName" }, new System.Object[] { id, fileName }));
		}
	
		/// <summary>
		/// GetXpsFileName1 differs from GetXpsFileName by sending only the "id" key, with no file
		/// name.
		/// </summary>
		public void GetXpsFileName1 (System.UInt64 id, WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			this.Invoke<System.String> ("GetXpsFileName1", new HashObject (new System.String[] { "id" }, new System.Object[] { id }), onSuccess);
		}
	
		public System.String GetXpsFileName1 (System.UInt64 id)
		{
			return base.Invoke<System.String> ("GetXpsFileName1", new HashObject (new System.String[] { "id" }, new System.Object[] { id }));
		}
	
	}
}
	
namespace MiniDocWeb.Tree.Proxy
{
	/// <summary>
	/// Proxy for DocumentTreeService: it loads, adds and alters tree nodes for a user.
	/// </summary>
	public class DocumentTreeServiceProxy : PageServiceProxy
	{
		public DocumentTreeServiceProxy () : base ("MiniDocWeb/MiniDocWeb.Tree.DocumentTreeService.ajax")
		{
		}
	
		/// <summary>
		/// The result is typed only as Object, so the onSuccess handler must cast it to whatever
		/// shape it expects.
		/// </summary>
		public void GetTreeNodes (System.UInt64 userID, WebServiceSucceedEventHandler<System.Object> onSuccess)
		{
			this.Invoke<System.Object> ("GetTreeNodes", new HashObject (new System.String[] { "userID" }, new System.Object[] { userID }), onSuccess);
		}
	
		/// <summary>
		/// Sends the node as an IHashObject under "nodeData" together with the user id under "uid",
		/// and gets an IHashObject back.
		/// </summary>
		public void AddChildNode (IHashObject nodeData, System.UInt64 uid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			this.Invoke<IHashObject> ("AddChildNode", new HashObject (new System.String[] { "nodeData", "uid" }, new System.Object[] { nodeData, uid }), onSuccess);
		}
	
		/// <summary>
		/// Sends only "nodeData" with no user id, unlike AddChildNode.
		/// </summary>
		public void AlterChildNode (IHashObject nodeData, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			this.Invoke<IHashObject> ("AlterChildNode", new HashObject (new System.String[] { "nodeData" }, new System.Object[] { nodeData }), onSuccess);
		}
	
	}
}
	
namespace MiniDocWeb.Documents.Proxy
{
	/// <summary>
	/// Proxy for DocSearchService. Besides search, it covers saving, sharing, deleting, moving and
	/// uploading documents. It also declares its own GetTreeNodes and AddChildNode, and these go to
	/// this service's path, not to DocumentTreeService.
	/// </summary>
	public class DocSearchServiceProxy : PageServiceProxy
	{
		public DocSearchServiceProxy () : base ("MiniDocWeb/MiniDocWeb.Documents.DocSearchService.ajax")
		{
		}
	
		/// <summary>
		/// Searches by a content string for one user; the handler receives an IList.
		/// </summary>
		public void GetDocList (System.String docContent, System.UInt64 uid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList> ("GetDocList", new HashObject (new System.String[] { "docContent", "uid" }, new System.Object[] { docContent, uid }), onSuccess);
		}
	
		public void GetDocListByTreeNode (System.UInt64 parentID, System.UInt64 uid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList> ("GetDocListByTreeNode", new HashObject (new System.String[] { "parentID", "uid" }, new System.Object[] { parentID, uid }), onSuccess);
		}
	
		/// <summary>
		/// Takes the id as a String and gets back an IHashObject.
		/// </summary>
		public void GetFileForWrite (System.String id, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			this.Invoke<IHashObject> ("GetFileForWrite", new HashObject (new System.String[] { "id" }, new System.Object[] { id }), onSuccess);
		}
	
		/// <summary>
		/// SaveFile and SaveDocument send an IDocument entity plus content; SaveDocument adds an
		/// "images" IHashObject, placed third in both arrays.
		/// </summary>
		public void SaveFile (IDocument document, System.String content, System.String id, WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke ("SaveFile", new HashObject (new System.String[] { "document", "content", "id" }, new System.Object[] { document, content, id }), onSuccess);
		}
	
		public void SaveDocument (IDocument document, System.String content, IHashObject images, System.String id, WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke ("SaveDocument", new HashObject (new System.String[] { "document", "content", "images", "id" }, new System.Object[] { document, content, images, id }), onSuccess);
		}
	
		public void ShareDocument (System.UInt64 userid, System.String text, System.UInt64 docid, WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke ("ShareDocument", new HashObject (new System.String[] { "userid", "text", "docid" }, new System.Object[] { userid, text, docid }), onSuccess);
		}
	
		/// <summary>
		/// DeleteDoc takes a single UInt64 docid, while DeleteFiles below takes several ids packed
		/// in one String under "docIDs". Both hand an Int32 to the handler.
		/// </summary>
		public void DeleteDoc (System.UInt64 docid, System.UInt64 userid, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			this.Invoke<System.Int32> ("DeleteDoc", new HashObject (new System.String[] { "docid", "userid" }, new System.Object[] { docid, userid }), onSuccess);
		}
	
		public void DeleteFiles (System.String docIDs, System.UInt64 userID, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			this.Invoke<System.Int32> ("DeleteFiles", new HashObject (new System.String[] { "docIDs", "userID" }, new System.Object[] { docIDs, userID }), onSuccess);
		}
	
		/// <summary>
		/// Same payload as DocumentTreeServiceProxy.GetTreeNodes, but it is sent to the
		/// DocSearchService path.
		/// </summary>
		public void GetTreeNodes (System.UInt64 userID, WebServiceSucceedEventHandler<System.Object> onSuccess)
		{
			this.Invoke<System.Object> ("GetTreeNodes", new HashObject (new System.String[] { "userID" }, new System.Object[] { userID }), onSuccess);
		}
	
		public void AddChildNode (IHashObject nodeData, System.UInt64 uid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			this.Invoke<IHashObject> ("AddChildNode", new HashObject (new System.String[] { "nodeData", "uid" }, new System.Object[] { nodeData, uid }), onSuccess);
		}
	
		/// <summary>
		/// Sends a whole IList of nodes under the single key "nodeList".
		/// </summary>
		public void DeleteNode (System.Collections.IList nodeList, WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke ("DeleteNode", new HashObject (new System.String[] { "nodeList" }, new System.Object[] { nodeList }), onSuccess);
		}
	
		public void UpdateParentNode (System.UInt64 nodeID, System.UInt64 parentID, WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke ("UpdateParentNode", new HashObject (new System.String[] { "nodeID", "parentID" }, new System.Object[] { nodeID, parentID }), onSuccess);
		}
	
		/// <summary>
		/// Sends a file list together with the target "parentID"; no result reaches onSuccess.
		/// </summary>
		public void ModeFiles (System.Collections.IList fileList, System.UInt64 parentID, WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke ("ModeFiles", new HashObject (new System.String[] { "fileList", "parentID" }, new System.Object[] { fileList, parentID }), onSuccess);
		}
	
		public void UploadFile (IHashObject file, WebServiceSucceedEventHandler<System.Object> onSuccess)
		{
			this.Invoke<System.Object> ("UploadFile", new HashObject (new System.String[] { "file" }, new System.Object[] { file }), onSuccess);
		}
	
		/// <summary>
		/// The key here is spelled "userId", while ScreenCatch below uses "userID". Keys are sent
		/// exactly as written.
		/// </summary>
		public void SaveUploadFiles (System.UInt64 userId, System.UInt64 folderID, WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke ("SaveUploadFiles", new HashObject (new System.String[] { "userId", "folderID" }, new System.Object[] { userId, folderID }), onSuccess);
		}
	
		/// <summary>
		/// Sends raw bytes along with the user and folder ids.
		/// </summary>
		public void ScreenCatch (System.Byte[] bytes, System.UInt64 userID, System.UInt64 folderID, WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke ("ScreenCatch", new HashObject (new System.String[] { "bytes", "userID", "folderID" }, new System.Object[] { bytes, userID, folderID }), onSuccess);
		}
	
	}
}
	
namespace MiniDocWeb.Proxy
{
	/// <summary>
	/// Proxy for MainService with no methods of its own.
	/// </summary>
	public class MainServiceProxy : PageServiceProxy
	{
		public MainServiceProxy () : base ("MiniDocWeb/MiniDocWeb.MainService.ajax")
		{
		}
	
	}
}
	
namespace MiniDocWeb.Documents.Proxy
{
	/// <summary>
	/// Proxy for DocUploadService, which handles single and batch uploads, cancellation, screen
	/// captures and dropped files.
	/// </summary>
	public class DocUploadServiceProxy : PageServiceProxy
	{
		public DocUploadServiceProxy () : base ("MiniDocWeb/MiniDocWeb.Documents.DocUploadService.ajax")
		{
		}
	
		/// <summary>
		/// The payload key is "File", capitalised, exactly as written in the names array.
		/// </summary>
		public void SaveFile (IHashObject File, WebServiceSucceedEventHandler<System.Object> onSuccess)
		{
			this.Invoke<System.Object> ("SaveFile", new HashObject (new System.String[] { "File" }, new System.Object[] { File }), onSuccess);
		}
	
		public void SaveFiles (System.UInt64 uid, System.UInt64 folderID, System.Collections.IList fileList, WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke ("SaveFiles", new HashObject (new System.String[] { "uid", "folderID", "fileList" }, new System.Object[] { uid, folderID, fileList }), onSuccess);
		}
	
		/// <summary>
		/// The only method here that passes an empty HashObject, because the remote call takes no
		/// arguments.
		/// </summary>
		public void GetGridSource (WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList> ("GetGridSource", new HashObject (), onSuccess);
		}
	
		public void UpLoadDoc (IDocument document, System.String attachmentPath, WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke ("UpLoadDoc", new HashObject (new System.String[] { "document", "attachmentPath" }, new System.Object[] { document, attachmentPath }), onSuccess);
		}
	
		/// <summary>
		/// Holds the same three values as SaveFiles, but in a different order: fileList, folderID,
		/// uid. Each name must stay at the same position as its value.
		/// </summary>
		public void UploadFiles (System.Collections.IList fileList, System.UInt64 folderID, System.UInt64 uid, WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke ("UploadFiles", new HashObject (new System.String[] { "fileList", "folderID", "uid" }, new System.Object[] { fileList, folderID, uid }), onSuccess);
		}
	
		public void CancelFileUpload (System.Collections.IList fileList, WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke ("CancelFileUpload", new HashObject (new System.String[] { "fileList" }, new System.Object[] { fileList }), onSuccess);
		}
	
		/// <summary>
		/// Unlike DocSearchServiceProxy.ScreenCatch, this sends only the bytes and receives an
		/// IHashObject.
		/// </summary>
		public void ScreenCatch (System.Byte[] bytes, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			this.Invoke<IHashObject> ("ScreenCatch", new HashObject (new System.String[] { "bytes" }, new System.Object[] { bytes }), onSuccess);
		}
	
		/// <summary>
		/// Sends dragged-in data as a String together with its file name.
		/// </summary>
		public void SaveDragFile (System.String data, System.String fileName, WebServiceSucceedEventHandler<System.Object> onSuccess)
		{
			this.Invoke<System.Object> ("SaveDragFile", new HashObject (new System.String[] { "data", "fileName" }, new System.Object[] { data, fileName }), onSuccess);
		}
	
	}
}
	
namespace MiniDocWeb.Model.Proxy
{
	/// <summary>
	/// Entity shape passed as the "document" argument by SaveFile, SaveDocument and UpLoadDoc.
	/// Every member is a get/set property.
	/// </summary>
	public interface IDocument : IEntity
	{
			System.UInt64 ID
			{
				get;
				set;
			}

			System.String Name
			{
				get;
				set;
			}

			System.String type
			{
				get;
				set;
			}

			System.DateTime UploadDate
			{
				get;
				set;
			}

			System.DateTime UpdateDate
			{
				get;
				set;
			}

			/// <summary>
			/// The file content is carried as a byte array on the entity itself.
			/// </summary>
			System.Byte[] Content
			{
				get;
				set;
			}

			/// <summary>
			/// The entity carries a UInt64 UID alongside its own UInt64 ID.
			/// </summary>
			System.UInt64 UID
			{
				get;
				set;
			}

			System.String Summary
			{
				get;
				set;
			}

	}
}
