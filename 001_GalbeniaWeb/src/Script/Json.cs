using Galbenia.Web.Ajax;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// JSON text of a value, written by the framework's JavaScriptSerializer.
    /// </summary>
    public static class Json
    {
        public static string Serialize(object data)
        {
            return JavaScriptSerializer.SerializeInternal(data);
        }
    }
}
