/*
 * Binds spin editors, a code text box, a panel and a confirm button to the action. RecogniseAmount
 * sends both losing focus and changing to doLostFocus. RecogniseCode changes go to doChangeRcode,
 * and Confirm calls doConfirm. The remaining spin editors and StypePanel get no handlers here.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using CarpaClient.Utils;
namespace CarpaClient.Vch
{
    public class RetailBillSetWeighBeamForm : Form
    {
        #region 布局
        internal SpinEdit RecogniseAmount;
        internal TextEdit RecogniseCode;
        internal SpinEdit CodingAmount;
        internal HPanel StypePanel;
        internal SpinEdit PriceAmount;
        internal SpinEdit WeightAmount;
        internal SpinEdit XiaoYanAmount;
        internal Button Confirm;

        protected override void InitializeAction()
        {
            RecogniseAmount = this.GetControl<SpinEdit>("RecogniseAmount");
            RecogniseCode = this.GetControl<TextEdit>("RecogniseCode");
            CodingAmount = this.GetControl<SpinEdit>("CodingAmount");
            StypePanel = this.GetControl<HPanel>("StypePanel");
            PriceAmount = this.GetControl<SpinEdit>("PriceAmount");
            WeightAmount = this.GetControl<SpinEdit>("WeightAmount");
            XiaoYanAmount = this.GetControl<SpinEdit>("XiaoYanAmount");
            Confirm = this.GetControl<Button>("Confirm");
            RetailBillSetWeighBeamAction action = (RetailBillSetWeighBeamAction)this.Action;

            #region 事件挂钩
            // Because doLostFocus is hooked to both LostFocus and Change, it may run more than
            // once for one edit: once for each change and again when focus leaves.
            RecogniseAmount.LostFocus += new EventHandler(action.doLostFocus);
            RecogniseAmount.Change += new EventHandler(action.doLostFocus);
            RecogniseCode.Change += new EventHandler(action.doChangeRcode);

            Confirm.Click += new EventHandler(action.doConfirm);
            #endregion
        }
        #endregion

        public RetailBillSetWeighBeamForm()
        {
        }
    }
}
