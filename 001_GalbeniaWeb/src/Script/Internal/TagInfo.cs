/*
 * Holds a tag script with its readonly script path, plus a writable parent path and run-params
 * name.
 */
namespace Galbenia.Web.Script.Internal {
	internal class TagInfo {
		public TagInfo(TagScript tagScript, string scriptPath) {
			this.TagScript = tagScript;
			this.ScriptPath = scriptPath;
		}

		public readonly TagScript TagScript;
		public readonly string ScriptPath;
		public string ParentScriptPath;
		public string ParentRunParamsName;
	}
}
