using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Controls;


namespace CarpaServer.Test.Proxy{
	/// <summary>
	///<code> void GetProgramItems(WebServiceSucceedEventHandler<IList> onSuccess)</code><p>
	///</p>
	///<code>void GetWebMenu(int parentId, WebServiceSucceedEventHandler<IList> onSuccess) </code><p>
	///</p>
	///<code> IList GetWebMenu(int parentId) </code><p>
	///</p>
	///<code> void GetDeskIcon(WebServiceSucceedEventHandler<IList> onSuccess) </code><p>
	///</p>
	///<code> void UpdateDesckIconPoint(int id, string etypeId, double xPoint, double yPoint, WebServiceSucceedEventHandler<bool> onSuccess) </code><p>
	///</p>
	///<code>bool UpdateDesckIconPoint(int id, string etypeId, double xPoint, double yPoint) </code><p>
	///</p>
	///</summary>
	public class Win7ServiceProxy : PageServiceProxy {
		/// <summary>
		/// Menu and desktop-icon calls go to a separate endpoint from the bill calls, so changing
		/// one base address does not affect the other.
		/// </summary>
		public Win7ServiceProxy() : base("CarpaServer/CarpaServer.Test.Win7Service.ajax") {
		}
		#region Members
		///<summary>
		///<code> void GetProgramItems(WebServiceSucceedEventHandler<IList> onSuccess) </code>
		///
		///</summary>
		public void GetProgramItems(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// An empty HashObject is sent when the operation takes no parameters. Something is
			// still passed to Invoke here rather than leaving that argument out.
			this.Invoke<System.Collections.IList>("GetProgramItems", new HashObject(), onSuccess, null);
		}
		///<summary>
		///<code> IList GetProgramItems() </code>
		///
		///</summary>
		public System.Collections.IList GetProgramItems() {
			return this.Invoke<System.Collections.IList>("GetProgramItems", new HashObject());
		}
		///<summary>
		///<code> void GetWebMenu(int parentId, WebServiceSucceedEventHandler<IList> onSuccess) </code>
		///
		///</summary>
		public void GetWebMenu(int parentId, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			this.Invoke<System.Collections.IList>("GetWebMenu", new HashObject(new string[]{ "parentId" }, new object[]{ parentId }), onSuccess, null);
		}
		///<summary>
		///<code> IList GetWebMenu(int parentId) </code>
		///
		///</summary>
		public System.Collections.IList GetWebMenu(int parentId) {
			return this.Invoke<System.Collections.IList>("GetWebMenu", new HashObject(new string[]{ "parentId" }, new object[]{ parentId }));
		}
		///<summary>
		///<code> void GetDeskIcon(WebServiceSucceedEventHandler<IList> onSuccess) </code>
		///
		///</summary>
		public void GetDeskIcon(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			this.Invoke<System.Collections.IList>("GetDeskIcon", new HashObject(), onSuccess, null);
		}
		///<summary>
		///<code> IList GetDeskIcon() </code>
		///
		///</summary>
		public System.Collections.IList GetDeskIcon() {
			return this.Invoke<System.Collections.IList>("GetDeskIcon", new HashObject());
		}
		///<summary>
		///<code> void UpdateDesckIconPoint(int id, string etypeId, double xPoint, double yPoint, WebServiceSucceedEventHandler<bool> onSuccess) </code>
		///
		///</summary>
		public void UpdateDesckIconPoint(int id, string etypeId, double xPoint, double yPoint, WebServiceSucceedEventHandler<bool> onSuccess) {
			// The four keys must stay in step with the four values. Swapping xPoint and yPoint in
			// either array would store the icon at the transposed position.
			this.Invoke<bool>("UpdateDesckIconPoint", new HashObject(new string[]{ "id", "etypeId", "xPoint", "yPoint" }, new object[]{ id, etypeId, xPoint, yPoint }), onSuccess, null);
		}
		///<summary>
		///<code> bool UpdateDesckIconPoint(int id, string etypeId, double xPoint, double yPoint) </code>
		///
		///</summary>
		public bool UpdateDesckIconPoint(int id, string etypeId, double xPoint, double yPoint) {
			return this.Invoke<bool>("UpdateDesckIconPoint", new HashObject(new string[]{ "id", "etypeId", "xPoint", "yPoint" }, new object[]{ id, etypeId, xPoint, yPoint }));
		}
		#endregion
	}
}
