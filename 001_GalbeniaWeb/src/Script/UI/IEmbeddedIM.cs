/*
 * Internal contract that exposes an IM name and a method returning the embedded HTML as a string.
 */
namespace Galbenia.Web.Script.UI {
	internal interface IEmbeddedIM {
		string IMName { get;}
		string GeneratorEmbeddedHtml();
	}
}
