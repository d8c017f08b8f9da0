using System.Windows;
using System.Windows.Controls;
using CarpaClient.Resources;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Scheduler;
using System.Windows.Browser;
using Carpa.Net;
using CarpaServer.Common;
using CarpaServer.Tray.Proxy;


namespace CarpaClient.Tray {
    /// <summary>
    /// Summary for the UpLogoImgForm class.
    /// </summary>
    [GamlElement("UpLogoImgForm", "UpLogoImgAction")]
    public class UpLogoImgForm : MainForm {
    }
}
