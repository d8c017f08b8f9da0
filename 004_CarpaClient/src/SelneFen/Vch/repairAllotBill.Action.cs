using System.Windows;
using System.Windows.Controls;
using System.Windows.Ria;
using Galbenia.Silverlight.Controls.DragListControl;
using Galbenia.Silverlight.Framework;
using Galbenia.Silverlight.Framework.Data;
using Galbenia.Silverlight.Framework.WizardFramework;
using Galbenia.Silverlight.Framework.WorkbenchFramework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.XiWa;
using SelneFen.Controls;
using SelneFen.Utils;
using Proxy.GalbeniaServer.Models.Cfg;
using Proxy.GalbeniaServer.Models.Kp;
using Proxy.GalbeniaServer.Models.Pl;
using Proxy.GalbeniaServer.Models.Ptc;
using Proxy.GalbeniaServer.Models.Sm;
using Proxy.GalbeniaServer.Models.Sys;
using Proxy.GalbeniaServer.Services.Cfg;
using Proxy.GalbeniaServer.Services.Kp;
using Proxy.GalbeniaServer.Services.Ptc;
using Proxy.GalbeniaServer.Services.Sys;
using xt.Framework.Dal;
using xt.Models.Pt;
using xt.Models.Ptc;

namespace SelneFen.Vch
{
    public partial class RepairAllotBillAction : FormAction
    {

    }
}
