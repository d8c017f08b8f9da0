/*
 * Fetches hidden fields, text edits and a panel by name into internal fields. It also fetches two
 * buttons into locals, interleaved with the edits. Then it routes the serial edit's Enter key and
 * the two button clicks to SerialDealFilterAction.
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

namespace CarpaClient.Serial
{
    public class SerialDealFilterForm : Form
    {
        internal HiddenField tag;
        internal HiddenField hstate;
        internal HiddenField tablename;
        internal TextEdit serial;
        internal TextEdit state;
        internal TextEdit user;
        internal TextEdit comment1;
        internal TextEdit comment2;
        internal TextEdit comment3;
        internal VPanel ztPanel;

        #region 自动生成的初始化算法
        [System.Diagnostics.DebuggerNonUserCode]
        override protected void InitializeAction()
        {
            this.tag = this.GetControl<HiddenField>("tag");
            this.hstate = this.GetControl<HiddenField>("hstate");
            this.tablename = this.GetControl<HiddenField>("tablename");
            this.serial = this.GetControl<TextEdit>("serial");
            // The lookups keep the form's visual order: __button1 follows serial and __button2
            // follows state. This order does not affect the result, since each lookup is
            // independent.
            Button __button1 = this.GetControl<Button>("__button1");
            this.state = this.GetControl<TextEdit>("state");
            Button __button2 = this.GetControl<Button>("__button2");
            this.user = this.GetControl<TextEdit>("user");
            this.comment1 = this.GetControl<TextEdit>("comment1");
            this.comment2 = this.GetControl<TextEdit>("comment2");
            this.comment3 = this.GetControl<TextEdit>("comment3");
            this.ztPanel = this.GetControl<VPanel>("ztPanel");
            SerialDealFilterAction act = (SerialDealFilterAction)this.Action;
            // EnterPress uses EventHandler<EnterPressEventArgs>, so doSerialEnterPress must accept
            // that args type rather than plain EventArgs.
            this.serial.EnterPress += new EventHandler<EnterPressEventArgs>(act.doSerialEnterPress);
            // The button fetched next to serial adds a serial, and the one next to state goes to
            // doSelState.
            __button1.Click += new EventHandler(act.doAddSerial);
            __button2.Click += new EventHandler(act.doSelState);
        }
        #endregion

    }
}
