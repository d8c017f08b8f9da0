/*
 * Synchronous Ajax handler granted read-write session state through IRequiresSessionState.
 */
using System.Web;
using System.Web.SessionState;

namespace Galbenia.Web.Ajax {
	internal class AjaxHandlerWithSession : AjaxHandler, IRequiresSessionState {
	}
}
