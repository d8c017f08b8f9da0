using Galbenia.Web.Script;

namespace Galbenia.Web.Ajax
{
    /// <summary>
    /// Reworks the grid information that a client sends with a form load; registered once with
    /// PageService.RegisterGridInfoProcessor.
    /// </summary>
    internal interface IGridInfoProcessor
    {
        IHashObject ProcessGridInfo(IHashObject gridInfo);
    }
}
