/*
 * Base class for Ajax web services that are declared to use session state.
 */
using System.Web;

namespace Galbenia.Web.Ajax {
	[WebService(EnableSession = true)]
	public class WebService : WebServiceBase {}
}
