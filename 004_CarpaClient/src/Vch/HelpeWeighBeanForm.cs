/*
 * Casting the Action to HelpeWeighBeanAction is the only work done here: no controls are fetched
 * and no events are subscribed. An Action of another type throws InvalidCastException.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MyMath = System.Math;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient.Controls;

namespace CarpaClient.Vch
{
    public class HelpeWeighBeanForm : Form
    {

        #region 自动生成的初始化算法
        [System.Diagnostics.DebuggerNonUserCode]
        override protected void InitializeAction()
        {
            HelpeWeighBeanAction act = (HelpeWeighBeanAction)this.Action;
        }
        #endregion

    }
    
}
