/*
 * Carries an exception's message, stack trace and type name as public fields, all set by the
 * constructor.
 */
namespace Galbenia.Web.Ajax {
	public class _ScriptWebServiceError {
		public string Message;
		public string StackTrace;
		public string ExceptionType;

		public _ScriptWebServiceError(string msg, string stack, string type) {
			this.Message = msg;
			this.StackTrace = stack;
			this.ExceptionType = type;
		}
	}
}
