/*
 * Item with a Name, an After name and a settable AfterIndex.
 */
namespace Galbenia.Windows.Framework.Models
{
    public interface IItemAfter
    {
        string Name { get; set; }
        string After { get; set; }

        int AfterIndex { get; set;}
    }
}
