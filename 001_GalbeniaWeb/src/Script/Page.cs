/*
 * Script page controller that keeps the link variables passed to SetPageParams in l for
 * subclasses. It also offers static registration helpers that forward to PageInfo, LoginPageInfo
 * and ResourceManager for page assemblies, the login page and resource content types.
 */
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Collections;
using System.Data.Common;
using System.Collections.Generic;
using System.Reflection;
using Galbenia;
using Galbenia.Web.Ajax;
using Galbenia.Web.Handlers;
using Galbenia.Logging;

namespace Galbenia.Web.Script {
	public class Page : Controller {
		protected IDictionary<string, object> l; // link vars

		public override void SetPageParams(IDictionary<string, object> pageParams) {
			l = pageParams;
		}

		public static void RegisterAssembly(Assembly assembly) {
			PageInfo.RegisterPagesAssembly(assembly);
		}

		public static void RegisterLoginPage(string loginPageUrl, string sessionVarName) {
			LoginPageInfo.Register(loginPageUrl, sessionVarName);
		}

		public static void RegisterLoginPage(string loginPageUrl, string sessionVarName, IAlternateLogin alternateLogin) {
			LoginPageInfo.Register(loginPageUrl, sessionVarName, alternateLogin);
		}

		public static void RegisterResourceType(string extension, string contentType) {
			ResourceManager.RegisterResourceType(extension, contentType);
		}

		/// <summary>
		/// The URL is the assembly's web resource root path followed by path exactly as given, with
		/// no separator added.
		/// </summary>
		public static string GetWebResourceUrl(string assemblyName, string path) {
			return PageInfo.GetAssemblyWebResourceRootPath(assemblyName, true) + path;
		}
	}
}
