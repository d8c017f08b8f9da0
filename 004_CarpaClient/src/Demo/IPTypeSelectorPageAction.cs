/*
 * Exposes a page's selected row as an IHashObject, plus two non-generic lists, ColorList and
 * SizeList.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System.Collections;
namespace CarpaClient.Demo
{
    public interface IPTypeSelectorPageAction
    {
        IHashObject SelectedRowData { get; }
        IList ColorList {get;}
        IList SizeList { get; }
    }
}
