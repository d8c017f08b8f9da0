// Stands in for the data export control: the ActiveX control of the browser page that wrote the
// server's export data to a local file (C:\QuavoZa\Print\ExportDateTo.cds) for the POS print
// control's setup. It is a host component that no machine here has (no browser hosts the client):
// it writes no file and tells the user that the control is absent.
using Galbenia.Windows.Common;

namespace CarpaClient
{
    /// <summary>
    /// Writes the data of the POS print setup to a local file.
    /// </summary>
    public class ExportDateOcx
    {
        /// <summary>Writes data to the local file at path; with no control, the user is told so.</summary>
        public void ExportDate(string data, string path)
        {
            UIUtils.CheckError(true, "没有数据导出控件，不能写出“{0}”", path);
        }
    }
}
