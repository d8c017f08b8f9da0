/*
 * Looks up the single btnLENDSTAR button and sends its clicks to StartOkGuide14Action.doIniLS. The
 * explicit cast means the form works only when its Action is a StartOkGuide14Action.
 */
using CarpaClient.Service;
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using SelneFen.Serial;
using Galbenia;
using SelneFen.Stock;

namespace SelneFen.Service
{
    /// <summary>
    ///    Class Description: 执行期初初始化视图类
    /// </summary>
    public class StartOkGuide14Form : Form
    {
        internal Button btnLENDSTAR;

        protected override void InitializeAction()
        {
            btnLENDSTAR = GetControl<Button>("btnLENDSTAR");
            StartOkGuide14Action action = (StartOkGuide14Action)Action;
            btnLENDSTAR.Click += action.doIniLS;
        }
    }
}
