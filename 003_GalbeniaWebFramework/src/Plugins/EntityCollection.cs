using Galbenia.Web.Framework.Models.Server;
namespace Galbenia.Web.Framework.Plugins
{
    /// <summary>
    /// Entity列表
    /// </summary>
    sealed class EntityCollection : ObjectCollectionBase
    {
    }

}
