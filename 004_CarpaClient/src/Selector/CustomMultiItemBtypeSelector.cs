/*
 * Subclasses MultiItemBtypeSelector with two overrides that only call the base, so it behaves the
 * same as MultiItemBtypeSelector.
 */
using System.Windows;              
using System.Windows.Controls;     
using System.Windows.Ink;          
using System.Windows.Media.Animation;
using CarpaClient.Base;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;

namespace CarpaClient.Selector
{
    /// <summary>
    /// 简码引用对话框
    /// </summary>
        public class CustomMultiItemBtypeSelector:MultiItemBtypeSelector
        {
            /// <summary>
            /// 开始弹出对话框
            /// </summary>
            protected override void DoButtonClick()
            {
                base.DoButtonClick();
            }

            /// <summary>
            /// 弹出框选取成功
            /// </summary>
            protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
            {                                                       
               // Passes the base result through unchanged: the row saved from the selector form.
               return  base.DoSelectorSelected(e);
            }
        }
}
