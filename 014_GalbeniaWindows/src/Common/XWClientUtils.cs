using System;
using System.Windows.Browser;
using Galbenia.Windows.Controls;

namespace Galbenia.Windows.Common
{
    /// <summary>
    /// The client's helpers for self-defined (XiWa) data: the import of rows through the browser's
    /// import component, which reads its template from the server's import service.
    /// </summary>
    public static class XWClientUtils
    {
        /// <summary>
        /// Whether an import is running; pages do not close the application meanwhile.
        /// </summary>
        public static bool IsImporting { get; private set; }

        /// <summary>
        /// Runs the import component on the template of typeid, filtered by filterString; throws
        /// InvalidOperationException when the browser cannot create the component.
        /// </summary>
        public static void RunImport(string typeid, string filterString)
        {
            ScriptObject import = HtmlPage.Window.CreateInstance("ActiveXObject", "xwImport.XwComImport");
            IsImporting = true;
            try
            {
                import.Invoke("RunIDWS", BrowserUtils.ConvertUrl("~/ImportService/QueryService.asmx"), typeid ?? "", filterString ?? "");
            }
            finally
            {
                IsImporting = false;
            }
        }
    }
}
