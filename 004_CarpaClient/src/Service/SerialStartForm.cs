/*
 * Wires this form to a SerialStartAction. InitializeAction fetches twenty named controls into
 * fields, casts the form's Action, and attaches the action's methods to the form's Loaded event,
 * to Enter presses in the serial text box and to six button clicks. Enter in serial calls
 * OnAddEnter, while the add button calls doAdd; they are separate handlers. The hidden fields,
 * labels, checkbox and query text box get no handler here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using CarpaClient.Service;

namespace CarpaClient.Service
{
    public class SerialStartForm:Form
    {
        #region [InitializeAction]

        /// <summary>
        /// These seven HiddenField controls are fetched into fields, but none receives an event in
        /// this method.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField ptypeid;
        internal Galbenia.Windows.Controls.HiddenField ktypeid;
        internal Galbenia.Windows.Controls.HiddenField toKtypeid;
        internal Galbenia.Windows.Controls.HiddenField dxType;
        internal Galbenia.Windows.Controls.HiddenField serialCount;
        internal Galbenia.Windows.Controls.HiddenField needClose;
        internal Galbenia.Windows.Controls.HiddenField stypeid;
        internal Galbenia.Windows.Controls.TextEdit serial;
        internal Galbenia.Windows.Controls.Button @add;
        internal Galbenia.Windows.Controls.Button mAdd;
        internal Galbenia.Windows.Controls.Button mChoose;
        internal Galbenia.Windows.Controls.Label iniSerialQty;
        internal Galbenia.Windows.Controls.Label iniSerialState;
        internal Galbenia.Windows.Controls.Label preDo;
        internal Galbenia.Windows.Controls.CheckBox showSerial;
        internal Galbenia.Windows.Controls.TextEdit querySerial;
        internal Galbenia.Windows.Controls.Button btnQuery;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnQueryAll;
        internal Galbenia.Windows.Controls.Button btnDel;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.ptypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ptypeid");
            this.ktypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ktypeid");
            this.toKtypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("toKtypeid");
            this.dxType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("dxType");
            this.serialCount = this.GetControl<Galbenia.Windows.Controls.HiddenField>("serialCount");
            this.needClose = this.GetControl<Galbenia.Windows.Controls.HiddenField>("needClose");
            this.stypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("stypeid");
            this.serial = this.GetControl<Galbenia.Windows.Controls.TextEdit>("serial");
            this.add = this.GetControl<Galbenia.Windows.Controls.Button>("add");
            this.mAdd = this.GetControl<Galbenia.Windows.Controls.Button>("mAdd");
            this.mChoose = this.GetControl<Galbenia.Windows.Controls.Button>("mChoose");
            this.iniSerialQty = this.GetControl<Galbenia.Windows.Controls.Label>("iniSerialQty");
            this.iniSerialState = this.GetControl<Galbenia.Windows.Controls.Label>("iniSerialState");
            this.preDo = this.GetControl<Galbenia.Windows.Controls.Label>("preDo");
            this.showSerial = this.GetControl<Galbenia.Windows.Controls.CheckBox>("showSerial");
            this.querySerial = this.GetControl<Galbenia.Windows.Controls.TextEdit>("querySerial");
            this.btnQuery = this.GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnQueryAll = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAll");
            this.btnDel = this.GetControl<Galbenia.Windows.Controls.Button>("btnDel");
            // The cast throws InvalidCastException before any handler is attached if Action is of
            // another type.
            SerialStartAction action = ((SerialStartAction)(this.Action));
            // This form binds to Loaded rather than Loading. DoFormLoaded runs only for Loaded
            // events raised after this subscription.
            this.Loaded += new System.EventHandler(action.DoFormLoaded);
            // EnterPress is an EventHandler of EnterPressEventArgs, so OnAddEnter's second
            // parameter must accept that type.
            this.serial.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.OnAddEnter);
            this.add.Click += new System.EventHandler(action.doAdd);
            this.mAdd.Click += new System.EventHandler(action.doMAdd);
            this.mChoose.Click += new System.EventHandler(action.doChoose);
            // btnQuery and btnQueryAll go to different handlers, doQuery and doQueryAll. The
            // querySerial text box and showSerial checkbox get no events of their own.
            this.btnQuery.Click += new System.EventHandler(action.doQuery);
            this.btnQueryAll.Click += new System.EventHandler(action.doQueryAll);
            this.btnDel.Click += new System.EventHandler(action.doDel);
        }

        #endregion
    }
}
