/*
 * Declares the callback signature for text formatting events, which receives a sender and a
 * FormatTextEventArgs.
 */
using System.Web.UI;
using Galbenia.Web.Script.Internal;

namespace Galbenia.Web.Script.Content {
	public delegate void FormatTextEventHandler(object sender, FormatTextEventArgs e);
}
