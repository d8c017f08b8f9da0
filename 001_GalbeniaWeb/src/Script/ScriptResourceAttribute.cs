/*
 * Repeatable assembly-level attribute recording a script path paired with a binary path; both are
 * fixed at construction and exposed read-only.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Reflection;
using Galbenia.Web.Handlers;

namespace Galbenia.Web.Script {
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ScriptResourceAttribute : Attribute {
		public ScriptResourceAttribute(string scriptPath, string binaryPath) {
			this.scriptPath = scriptPath;
			this.binaryPath = binaryPath;
		}

		private string scriptPath;
		public string ScriptPath {
			get { return this.scriptPath; }
		}

		private string binaryPath;
		public string BinaryPath {
			get { return this.binaryPath; }
		}
	}
}
