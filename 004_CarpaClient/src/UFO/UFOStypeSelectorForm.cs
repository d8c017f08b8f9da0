/*
 * Fetches a panel and a selector edit into fields and a button into a local. The button's click
 * goes to UFOStypeSelectorAction.doConfirm.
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

namespace CarpaClient.UFO
{
    public class UFOStypeSelectorForm : Form
    {
        internal HPanel stypePanel;
        internal XWSelectorEdit StypeID;

        #region 自动生成的初始化算法
        [System.Diagnostics.DebuggerNonUserCode]
        override protected void InitializeAction()
        {
            this.stypePanel = this.GetControl<HPanel>("stypePanel");
            this.StypeID = this.GetControl<XWSelectorEdit>("StypeID");
            Button __button1 = this.GetControl<Button>("__button1");
            UFOStypeSelectorAction act = (UFOStypeSelectorAction)this.Action;
            // This single click is the only wiring, so StypeID changes raise nothing the action
            // handles here.
            __button1.Click += new EventHandler(act.doConfirm);
        }
        #endregion

    }
}
