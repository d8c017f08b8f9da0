/*
 * Callback signature for row rendering events, which receives a sender and a
 * RowRenderingEventArgs.
 */
namespace Galbenia.Web.Script.Content {
	public delegate void RowRenderingEventHandler(object sender, RowRenderingEventArgs e);
}
