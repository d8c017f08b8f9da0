/*
 * Extends ICustomView with calls to add, modify and delete rows and to run row commands. Paged
 * rendering writes the list and the pager through separate writers and returns a pager summary
 * through an out parameter.
 */
using System.Web.UI;

namespace Galbenia.Web.Script.Content {
	public interface IListView : ICustomView {
		void AddRow(IHashObject rowData);
		void ModifyRow(IHashObject rowData);
		void DeleteRow(object keyValue, IHashObject otherParams);
		void UpdatePage(HtmlTextWriter listViewWriter, HtmlTextWriter pagerWriter, IHashObject queryParams, int pageIndex, out object pagerDataSummary);
		bool HasPager { get; }
		void ExecuteRowCommand(object keyValue, string command, IHashObject rowData);
		void RenderRow(HtmlTextWriter writer, IHashObject rowData);
	}
}
