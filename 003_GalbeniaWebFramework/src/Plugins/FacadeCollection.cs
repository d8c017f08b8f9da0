using Galbenia.Web.Framework.Models.Server;
namespace Galbenia.Web.Framework.Plugins
{
    /// <summary>
    /// Facade列表
    /// </summary>
    sealed class FacadeCollection : ObjectCollectionBase
    {
    }
}
