/*
 * Binds the sync page's controls by name and wires them to EshopBaseInfoSyncAction. The four
 * unnamed buttons (__button1 to __button4) trigger UpdateStock, UpdateOperator, UpdateGoods and
 * DownloadFreight, in that order. btnPre and btnNext go to doPre and doNext, and the two panels
 * and both navigation buttons are kept as internal fields so code in the same assembly can reach
 * them.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.ShopExchange
{
    /// <summary>
    /// EshopBaseInfoSyncForm 是一个页面。
    /// </summary>
    public class EshopBaseInfoSyncForm : Form
    {
        internal HPanel panel1;
        internal HPanel panel2;
        internal Button btnPre;
        internal Button btnNext;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Button button1 = GetControl<Button>("__button1");
            Button button2 = GetControl<Button>("__button2");
            Button button3 = GetControl<Button>("__button3");
            Button button4 = GetControl<Button>("__button4");
            panel1 = GetControl<HPanel>("panel1");
            panel2 = GetControl<HPanel>("panel2");
            btnPre = GetControl<Button>("btnPre");
            btnNext = GetControl<Button>("btnNext");
            EshopBaseInfoSyncAction action = (EshopBaseInfoSyncAction)Action;
            button1.Click += action.UpdateStock;
            button2.Click += action.UpdateOperator;
            button3.Click += action.UpdateGoods;
            button4.Click += action.DownloadFreight;
            btnPre.Click += action.doPre;
            btnNext.Click += action.doNext;
        }

        public EshopBaseInfoSyncForm()
        {
        }
    }
}
