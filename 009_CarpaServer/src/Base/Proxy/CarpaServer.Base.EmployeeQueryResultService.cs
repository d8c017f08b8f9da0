/*
 * Proxy for the EmployeeQueryResultService endpoint. Each method forwards to the server method of
 * the same name and packs its arguments into a HashObject keyed by parameter name. Save and Delete
 * exist only in callback form, while GetSerVisible also has a form that returns its bool directly.
 */
namespace CarpaServer.Base.Proxy
{
	using System.Web.Services;
	using Carpa;
	using Carpa.Collections;
	using Carpa.Enum.Collections;
	using Carpa.Net;
	using Carpa.Util;
	using Galbenia.Web;
	
	using CarpaServer.Base;

	/// <summary>
	/// 查看员工
	/// </summary>
	public class EmployeeQueryResultServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 查看员工
		/// </summary>
		public EmployeeQueryResultServiceProxy() : base("CarpaServer/CarpaServer.Base.EmployeeQueryResultService.ajax") {		
		}
				
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void Save(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
			// Only the "obj" key is sent, with no "list" entry.
			this.Invoke<bool>("Save", new HashObject(new []{"obj"}, new object[]{ obj }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void GetSerVisible(WebServiceSucceedEventHandler<bool> onSuccess) {
			// With no arguments, an empty HashObject is passed rather than null.
			this.Invoke<bool>("GetSerVisible", new HashObject(), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public bool GetSerVisible() {
			return this.Invoke<bool>("GetSerVisible", new HashObject());
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess) {
			// The two keys "obj" and "pagerId" are paired by position with the two values, so
			// their order in both arrays has to match.
			this.Invoke<bool>("Delete", new HashObject(new []{"obj", "pagerId"}, new object[]{ obj, pagerId }), onSuccess, null);
		}
	}
}
