using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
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
using CarpaServerScheme.Input;
using Galbenia.Windows.Controls.XiWa;
using System.Windows.Threading;
using Galbenia.Windows.Controls.Extensions;
using Carpa.Json;
using Carpa.Types.Input;

using Galbenia.Web.Service.Args;

using System.Windows.Resources;

using CarpaTempScheme;

using CarpaServer.Finance.Proxy;
using CarpaServer.Other.Proxy;
using CarpaServer.SysTask.Proxy;
using CarpaServerScheme.Common;
using CarpaServerScheme.Limit;
using Galbenia.Windows.Controls.Utility;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    internal class TBaseTypeCustom:BaseMenu
    {
        /// <summary>
        /// Opens custom base-type setup as a modal dialog. No right check is made here, and the
        /// menu passes no parameters.
        /// </summary>
        internal override void ExecuteCreatPage()
        {
            CarpaClient.Custom.CustomTypeAction frmCustomUnitType = new CarpaClient.Custom.CustomTypeAction();
            frmCustomUnitType.ExecuteModal();
        }
    }

}
