/*
 * Base class for Ajax web services declared to run without session state.
 */
namespace Galbenia.Web.Ajax {
	[WebService(EnableSession = false)]
	public class WebServiceWithoutSession : WebServiceBase {

	}
}
