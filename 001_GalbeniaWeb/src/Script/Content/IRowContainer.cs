/*
 * Read-only view of a data source, its current row index and its current row data, all typed as
 * object.
 */
namespace Galbenia.Web.Script.Content {
	public interface IRowContainer {
		object DataSource { get;}
		object CurRowIndex { get;}
		object CurRowData { get;}
	}
}
