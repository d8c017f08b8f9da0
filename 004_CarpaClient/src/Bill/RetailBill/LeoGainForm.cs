/*
 * Connects a retail settlement dialog's labels, grid and buttons to LeoGainAction. Events from one
 * grid column go to doEnterPress and DoTotalChange, while a button and the KeyF2 hotkey share one
 * handler.
 */
using GraspControls;
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Bill.RetailBill
{
    public class LeoGainForm : Form
    {
        internal Label lblSh;
        internal Label ShTotal;
        internal Label ZlMoney;
        internal Label lblSx;
        internal Label SxMoney;
        internal Label Comment;
        internal XWGrid grid;
        internal GraspButton btnVipMultPay;
        internal HPanel btnPanel;
        internal GraspButton btnOK;
        internal GraspCancelButton BtnClose;
        internal Hotkey KeyF2;

        protected override void InitializeAction()
        {
            lblSh = GetControl<Label>("lblSh");
            ShTotal = GetControl<Label>("ShTotal");
            ZlMoney = GetControl<Label>("ZlMoney");
            lblSx = GetControl<Label>("lblSx");
            this.SxMoney = GetControl<Label>("SxMoney");
            Comment = GetControl<Label>("Comment");
            grid = GetControl<XWGrid>("grid");
            // The expression column is looked up by its composite designer name and kept only as a
            // local; its Enter and change events are wired below.
            var expressionColumn = GetControl<GraspExpressionTextColumn>("__卍grid卍graspExpressionTextColumn1");
            btnVipMultPay = GetControl<GraspButton>("btnVipMultPay");
            btnPanel = GetControl<HPanel>("btnPanel");
            btnOK = GetControl<GraspButton>("btnOK");
            BtnClose = GetControl<GraspCancelButton>("BtnClose");
            KeyF2 = GetControl<Hotkey>("KeyF2");
            var action = (LeoGainAction)Action;
            expressionColumn.EnterPress += action.doEnterPress;
            expressionColumn.Change += action.DoTotalChange;
            this.btnVipMultPay.Click += action.DoVipMultPay;
            this.btnOK.Click += action.doOK;
            this.BtnClose.Click += action.DoClose;
            // DoVipMultPay is subscribed twice, once to the button click and once to this hotkey,
            // so both paths run the same code.
            KeyF2.Execute += action.DoVipMultPay;
        }
    }

}
