/*
 * Registered through an assembly-level attribute, Register hooks the framework into resource
 * handling and assembly resolution. Under a web request it maps the _FW and _Sys path prefixes and
 * installs the shared loader for resources. In every case it adds an AssemblyResolve handler that
 * strips a full assembly name to its simple name and hands it to the same loader.
 */
using System;
using System.Reflection;
using System.Web;
using Galbenia.Logging;
using Galbenia.Web.Configuration;
using Galbenia.Web.Handlers;
using Galbenia.Web.Script;

[assembly: AssemblyRegistration(typeof(Galbenia.Web.Framework.Internal.AssemblyRegistration))]

namespace Galbenia.Web.Framework.Internal {
	sealed class AssemblyRegistration : IAssemblyRegistration {
		/// <summary>
		/// One loader, and so one plugin-folder list, serves both resource loading and runtime
		/// assembly resolution.
		/// </summary>
		static readonly AssemblyLoader assemblyLoader = new AssemblyLoader();

		void IAssemblyRegistration.Register() {
			if (HttpContext.Current != null) {
				GalbeniaWebSection.ApplicationSettings.PathMap["_FW"] = "Galbenia.Web.Framework";
				// The framework is built into Galbenia.Web: its pages are found there under its own name.
				ResourceHandler.AssemblyCache["Galbenia.Web.Framework"] = typeof(AssemblyRegistration).Assembly;
				GalbeniaWebSection.ApplicationSettings.PathMap["_Sys"] = "Galbenia.Web";

				ResourceHandler.AssemblyLoader = assemblyLoader;
			}

			// Subscribed on every call, so calling Register twice would attach the handler twice.
			AppDomain.CurrentDomain.AssemblyResolve += DoAssemblyResolve;
		}

		private static Assembly DoAssemblyResolve(object sender, ResolveEventArgs e) {
			string assemblyName = GetAssemblyName(e.Name);
			return assemblyLoader.Load(assemblyName);
		}

		private static string GetAssemblyName(string fullName) {
			int index = fullName.IndexOf(',');
			if (index >= 0) {
				return fullName.Substring(0, index).Trim();
			}
			return fullName;
		}

	}
}
