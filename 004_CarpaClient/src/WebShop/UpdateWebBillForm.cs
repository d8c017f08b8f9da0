/*
 * Binds a layout split into the Vp1 and Vp2 panels to UpdateWebBillAction. The layout has shop and
 * status drop-downs, a datetime_s to datetime_e range, a memo box, a grid with a selector column,
 * and download, save and close buttons. FormOnLoaded runs when the form loads, and the two
 * download buttons run btnDownLoad_Click and btnDownLoadFreight_Click. In the selector column,
 * doSelect answers its button and ptypeChange a value change, while btnSaveDown_Click and
 * btnClose_Click handle the last two buttons.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.WebShop {
    public class UpdateWebBillForm : Form {
        internal VPanel Vp1;

        internal HiddenField hidType;

        internal DropDownEdit ddlShopName;

        internal DropDownEdit ddlStatus;

        internal DateEdit datetime_s;

        internal DateEdit datetime_e;

        internal Button btnDownLoadFreight;

        internal MemoEdit MeditDownInfo;

        internal VPanel Vp2;

        internal XWGrid grid;

        internal Button btnSaveDown;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.Vp1 = this.GetControl<VPanel>("Vp1");
            this.hidType = this.GetControl<HiddenField>("hidType");
            this.ddlShopName = this.GetControl<DropDownEdit>("ddlShopName");
            this.ddlStatus = this.GetControl<DropDownEdit>("ddlStatus");
            this.datetime_s = this.GetControl<DateEdit>("datetime_s");
            this.datetime_e = this.GetControl<DateEdit>("datetime_e");
            // btnDownLoad and btnClose stay in locals, unlike btnDownLoadFreight and btnSaveDown,
            // which are stored in fields.
            Button btnDownLoad = this.GetControl<Button>("__button1");
            this.btnDownLoadFreight = this.GetControl<Button>("btnDownLoadFreight");
            this.MeditDownInfo = this.GetControl<MemoEdit>("MeditDownInfo");
            this.Vp2 = this.GetControl<VPanel>("Vp2");
            this.grid = this.GetControl<XWGrid>("grid");
            // The column is found by this exact name string, which must match the layout. It stays
            // local because only its two events are wired.
            SelectorColumn sp = this.GetControl<SelectorColumn>("__卍grid卍selectorColumn1");
            this.btnSaveDown = this.GetControl<Button>("btnSaveDown");
            Button btnClose = this.GetControl<Button>("__button2");
            UpdateWebBillAction Action = (UpdateWebBillAction)this.Action;
            this.Loaded += new System.EventHandler(Action.FormOnLoaded);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(btnDownLoad)).Click += new System.EventHandler(Action.btnDownLoad_Click);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnDownLoadFreight)).Click += new System.EventHandler(Action.btnDownLoadFreight_Click);
            sp.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(Action.doSelect);
            ((Galbenia.Windows.Controls.Column)(sp)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(Action.ptypeChange);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnSaveDown)).Click += new System.EventHandler(Action.btnSaveDown_Click);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(btnClose)).Click += new System.EventHandler(Action.btnClose_Click);
        }
    }
}
