using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Screen;
using System.Json;

using System.Windows.Browser;

using Carpa.Types;
using Carpa.Data;
using CarpaServer.Common.Proxy;
using Carpa.Grasp;
using Carpa.Globalization;
using Carpa.DataSources;
using Galbenia.Web;
using Galbenia.Web.Service;
using Carpa;
using Carpa.Linq;
using Carpa.Linq.Core;
using Carpa.Server.DataSources;
using GraspControls;
using Carpa.Resources;
using Carpa.BaseServerCommon;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClientScheme;


using CarpaServerScheme.Input;
using Galbenia.Windows.Controls.XiWa;
using System.Windows.Threading;
using Galbenia.Windows.Controls.Extensions;
using Carpa.Json;
using Carpa.Types.Input;

using CarpaServer.Finance.Proxy;

using DataTransfer;

using GProgressBar;
using CarpaServerScheme.Common;
using ZXing;

using Newtonsoft.Json;
using CarpaServerScheme.Limit;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    internal class TfrmInitAccount:BaseMenu
    {
        /// <summary>
        /// isass 0 and ftypeid 00000 start the page on its default view. No right check is made
        /// here, unlike the other opening-balance menus.
        /// </summary>
        internal override void ExecuteCreatPage()
        {
            CarpaClient.Finance.FrmInitAccount frmInitAccount = new CarpaClient.Finance.FrmInitAccount();
            frmInitAccount.PageParams["isass"] = 0;
            frmInitAccount.PageParams["ftypeid"] = "00000";
            frmInitAccount.ExecuteMDI();
        }
    }
}
