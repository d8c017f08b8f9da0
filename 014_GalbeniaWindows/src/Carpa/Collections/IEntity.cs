namespace Carpa.Collections
{
    /// <summary>
    /// The client's name for an entity of the server's data model (Galbenia.Web.ORM.IEntity), as a
    /// proxy declares it: the client sends it whole inside a call's parameters, and the server
    /// builds the entity from it.
    /// </summary>
    public interface IEntity : Galbenia.Web.ORM.IEntity
    {
    }
}
