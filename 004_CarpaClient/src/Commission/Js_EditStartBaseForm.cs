/*
 * Connects an entry form for quantities, costs and prices to its Js_EditStartBaseAction.
 * InitializeAction fetches the hidden fields, label, selectors, number inputs and note box into
 * fields, then casts Action to the action type. It subscribes the Change events of qty, costprice
 * and price, plus the btnConfirm click. costtotal and total get no Change handler, so edits to
 * them do not reach the action through an event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.Commission
{
    /// <summary>
    /// CarpaClient.Commission.Js_EditStartBaseForm 重要提示：此代码在XwService重新生成窗体时
    /// 可能被覆盖， 建议统一使用Action 类处理事件处理代码. 
    /// </summary>
    public class Js_EditStartBaseForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// Four hidden fields, typeid, type, ktypeid and bTypeLx, are fetched, but none of their
        /// events is subscribed here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField typeid;
        internal Galbenia.Windows.Controls.HiddenField type;
        internal Galbenia.Windows.Controls.HiddenField ktypeid;
        internal Galbenia.Windows.Controls.HiddenField bTypeLx;
        internal Galbenia.Windows.Controls.Label commissionLabel;
        internal Galbenia.Windows.Controls.XWSelectorEdit btypeid;
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypeid;
        internal Galbenia.Windows.Controls.HPanel sTypeHPanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stype;
        internal Galbenia.Windows.Controls.NumberEdit qty;
        internal Galbenia.Windows.Controls.NumberEdit costprice;
        internal Galbenia.Windows.Controls.NumberEdit costtotal;
        internal Galbenia.Windows.Controls.NumberEdit price;
        internal Galbenia.Windows.Controls.NumberEdit total;
        internal Galbenia.Windows.Controls.TextEdit explain;
        internal Galbenia.Windows.Controls.Button btnConfirm;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.typeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
            this.type = base.GetControl<Galbenia.Windows.Controls.HiddenField>("type");
            this.ktypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ktypeid");
            this.bTypeLx = base.GetControl<Galbenia.Windows.Controls.HiddenField>("bTypeLx");
            this.commissionLabel = base.GetControl<Galbenia.Windows.Controls.Label>("commissionLabel");
            this.btypeid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeid");
            this.ptypeid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeid");
            this.sTypeHPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("sTypeHPanel");
            this.stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
            this.qty = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("qty");
            this.costprice = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("costprice");
            this.costtotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("costtotal");
            this.price = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("price");
            this.total = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("total");
            this.explain = base.GetControl<Galbenia.Windows.Controls.TextEdit>("explain");
            this.btnConfirm = base.GetControl<Galbenia.Windows.Controls.Button>("btnConfirm");
            // The explicit cast throws InvalidCastException if Action holds another type, and no
            // handler is attached in that case.
            Js_EditStartBaseAction action = ((Js_EditStartBaseAction)(this.Action));
            // Each Change event goes to its own method, so the action learns which of qty,
            // costprice or price was edited from the method that runs, not from the sender.
            this.qty.Change += new System.EventHandler(action.doChangeQty);
            this.costprice.Change += new System.EventHandler(action.doChangeCostPrice);
            // price has a handler but total does not, and the same split applies to costprice and
            // costtotal.
            this.price.Change += new System.EventHandler(action.doChangePrice);
            this.btnConfirm.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
