/*
 * Shows CustomTypeAction as a modal dialog. Nothing is taken from ExecuteParam or the user
 * session, and no operator-limit check is made before it opens.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using System.Windows.Browser;

using CarpaServer.Common.Proxy;
using Galbenia.Web;
using Carpa;
using GraspControls;
using System.Windows.Threading;


using System.Windows.Resources;


using CarpaServer.Other.Proxy;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    internal class TBaseTypeCustom:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Custom.CustomTypeAction frmCustomUnitType = new CarpaClient.Custom.CustomTypeAction();
            frmCustomUnitType.ExecuteModal();
        }
    }

}
