// Stands in for the help control: the ActiveX control of the browser page that opened the
// product's .chm help file at a topic. It is a host component that no machine here has (no
// browser hosts the client, and neither the control nor the help file is in the project): it
// opens no help and tells the user that the help control is absent.
using Galbenia.Windows.Common;

namespace CarpaClient
{
    /// <summary>
    /// The help button of a page: opens the help file at the page's topic.
    /// </summary>
    public class HelpOcx
    {
        /// <summary>
        /// Opens the help at topic (the page's title or a fixed topic name); with no help control,
        /// the user is told so.
        /// </summary>
        public void UseHelpChm(string topic)
        {
            UIUtils.CheckError(true, "没有帮助控件，不能打开帮助“{0}”", topic);
        }
    }
}
