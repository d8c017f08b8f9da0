/*
 * Creates an instance of T from its type name. NameSpace defaults to this class's namespace, and
 * ClassName must be set before ReturnMenu is called.
 */
namespace CarpaClient.MenuFactory
{
    internal class MenuFactory<T>
    {
        public MenuFactory()
        {
            NameSpace = GetType().Namespace; 
        }

        internal string NameSpace { get; set; }
        internal string ClassName { get; set; }

        internal T ReturnMenu()
        {
            return (T)GetType().Assembly.CreateInstance(string.Format("{0}.{1}", NameSpace, ClassName));
        }
    }
}
