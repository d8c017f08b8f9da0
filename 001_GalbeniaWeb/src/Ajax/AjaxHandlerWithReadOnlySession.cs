/*
 * Ajax handler marked through IReadOnlySessionState to receive session state read-only.
 */
using System.Web;
using System.Web.SessionState;

namespace Galbenia.Web.Ajax {
	internal class AjaxHandlerWithReadOnlySession : AjaxHandler, IReadOnlySessionState, IRequiresSessionState {
	}
}
