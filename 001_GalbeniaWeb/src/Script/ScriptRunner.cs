/*
 * Runs scripts outside the HTTP handler, from a file, an embedded resource or literal text. It
 * compiles on every call without caching and appends the output to the caller's StringBuilder.
 */
using System;
using System.Web;
using System.IO;
using System.Web.SessionState;
using System.Security.Permissions;
using Galbenia.Web.Script.Internal;
using System.Text;
using Galbenia.Web.Handlers;
using System.Web.UI;
using Galbenia.Web.Common;

namespace Galbenia.Web.Script {
	public static class ScriptRunner {
		private static void DoRun(IScript script, Parser parser, StringBuilder output) {
			script = script.Compile();
			script.Run(parser.Context, new HtmlTextWriter(output, true));
		}

		public static void Run(string inputFilename, StringBuilder output) {
			// Relative paths resolve against the application base directory, e.g. 'pages/a'
			// becomes BaseDirectory combined with 'pages/a'.
			if (!Path.IsPathRooted(inputFilename)) {
				inputFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, inputFilename);
			}

			Parser parser = new Parser();
			IScript script = parser.Parse(inputFilename);
			DoRun(script, parser, output);
		}

		public static void RunResource(string resourcePath, StringBuilder output) {
			Parser parser = new Parser();
			IScript script = parser.ParseResource(resourcePath);
			DoRun(script, parser, output);
		}

		public static void RunText(string filename, string text, StringBuilder output) {
			Parser parser = new Parser();
			// The filename labels the text for the parser; the text itself is not read from disk.
			parser.Filename = filename;
			IScript script = parser.ParseText(text);
			DoRun(script, parser, output);
		}

		/// <summary>
		/// Convenience overload that returns the contents of a fresh buffer.
		/// </summary>
		public static string RunText(string filename, string text) {
			StringBuilder output = new StringBuilder();
			RunText(filename, text, output);
			return output.ToString();
		}
	}
}
