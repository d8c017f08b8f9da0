/*
 * Binds no controls and subscribes to no events. InitializeAction only casts the form's Action to
 * StartOkGuide8Action, which throws InvalidCastException if the Action has another type.
 */
using CarpaClient.Service;
using System;
using System.Windows;
using System.Windows.Controls;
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
    public class StartOkGuide8Form : Form
    {
        protected override void InitializeAction()
        {
            StartOkGuide8Action action = (StartOkGuide8Action)Action;
        }
    }
}
