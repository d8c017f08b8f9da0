// Stands in for the print template transfer control: the ActiveX control of the browser page that
// uploaded and downloaded the print templates. It is a host component that no machine here has (no
// browser hosts the client): it moves no template and tells the user that the control is absent.
using Galbenia.Windows.Common;

namespace CarpaClient
{
    /// <summary>
    /// The print template upload and download tool.
    /// </summary>
    public class PrintUpDownOcx
    {
        /// <summary>Starts the template transfer; with no control, the user is told so.</summary>
        public void PrintUpDown()
        {
            UIUtils.CheckError(true, "没有打印模板上传下载控件");
        }
    }
}
