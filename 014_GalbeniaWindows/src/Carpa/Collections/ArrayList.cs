namespace Carpa.Collections
{
    /// <summary>
    /// The client's list of any objects (Silverlight has no System.Collections.ArrayList).
    /// </summary>
    public class ArrayList : System.Collections.ArrayList
    {
    }
}
