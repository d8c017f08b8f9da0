namespace Carpa.Collections
{
    /// <summary>
    /// An entity of the server's data model, as a proxy declares it: the client sends it whole
    /// inside a call's parameters, and the server builds the entity from it.
    /// </summary>
    public interface IEntity
    {
    }
}
