namespace Galbenia.Web.ORM
{
    /// <summary>
    /// Marks a business entity that a DbSession creates and fills.
    /// </summary>
    public interface IEntity
    {
    }

    /// <summary>
    /// Caches table data for entities; the application registers one as
    /// Settings.ORMTableCacheProvider.
    /// </summary>
    public interface ITableCacheProvider
    {
    }
}
