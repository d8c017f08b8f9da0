/*
 * Stores the pcMain page control in a field and sends clicks on btnPrev and btnNext to
 * StartOkGuideAction.doPrev and doNext.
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
    public class StartOkGuideForm : Form
    {
        internal PageControl pcMain;
        internal Button btnPrev;
        internal Button btnNext;

        protected override void InitializeAction()
        {
            pcMain = GetControl<PageControl>("pcMain");
            btnPrev = GetControl<Button>("btnPrev");
            btnNext = GetControl<Button>("btnNext");
            // The cast throws InvalidCastException unless the form's Action is a
            // StartOkGuideAction, so both button subscriptions depend on it.
            StartOkGuideAction action = (StartOkGuideAction)Action;
            btnPrev.Click += action.doPrev;
            btnNext.Click += action.doNext;
        }
    }
}
