/*
 * Declares an empty class whose parameterless constructor does nothing.
 */
namespace CarpaServer.Common.Proxy
{
    public class ObjectHashMapper
    {
        public ObjectHashMapper()
        { 
        }
    }
}
