/*
 * Runs a dialog that picks one business-partner field and a new value for a batch update, and
 * packs that choice into a hash for the caller. A drop-down lists the fields in the same order as
 * the ReviseField enum, so a selected value doubles as an enum ordinal. Each change of field first
 * resets every editor and hides all input panels, then reveals the panel for the chosen field. On
 * confirm, the user accepts a warning, doSave checks the entry for that field and writes
 * FieldName, FieldCode, FieldText and FieldValue into returnData, and the form closes with OK only
 * when doSave returns true.
 */
using System;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
    /// <summary>
    /// Page action that connects the batch-revise form to its service proxy; all input handling
    /// happens on the client before the form closes.
    /// </summary>
    public class BatchReviseBtypeLineAction : PageAction<BatchReviseBtypeLineForm, CarpaServer.Base.Proxy.BatchReviseBtypeLineServiceProxy>
    {
        #region 属性
        /// <summary>
        /// Backs returnData. It stays null until doSave runs and is replaced by a new hash on each
        /// save.
        /// </summary>
        IHashObject retData = null;
        public IHashObject returnData
        {
            get { return retData; }
            set { retData = value; }
        }
        #endregion

        #region 初始化
        /// <summary>
        /// Runs the base set-up first so that Form is ready before the drop-down and panels are
        /// filled.
        /// </summary>
        public override void  Initialize()
        {
 	        base.Initialize();
            doInitDropDown();
        }

        /// <summary>
        /// Loads the field list, selects the first entry and shows its panel, so the dialog opens
        /// on the area field.
        /// </summary>
        private void doInitDropDown()
        {
            // Entries are code=label pairs numbered 0 to 17, one per ReviseField member and in the
            // same order. Adding, removing or reordering a code here without changing the enum the
            // same way breaks both the panel mapping and the saved FieldName.
            string _listInfo = "0=地区,1=关联职员,2=适用进价,3=适用售价,4=收款期限,5=付款期限,6=收款超期提前预警天数"
                + ",7=付款超期提前预警天数,8=收款对账日提前预警,9=付款对账日提前预警,10=收款每月对账日期,11=付款每月对账日期,12=启用收款月结日,13=启用付款月结日,14=启用价格跟踪,15=销售折扣,16=采购折扣,17=备注";
            Form.reviseFieldDrp.ListItems = _listInfo;
            Form.reviseFieldDrp.SelectedIndex = 0;
            // The panels must be cleared before one is shown, because setPanelDisplay only ever
            // turns panels on.
            clearPanelDisplay();
            setPanelDisplay(0);
        }
        #endregion

        #region 界面显示
        /// <summary>
        /// Resets every editor to an empty or default state and hides the input panels. Values
        /// typed for an earlier field therefore never reach the saved result after the user
        /// switches fields.
        /// </summary>
        private void clearPanelDisplay()
        {
            Form.areatypeid.Value = "";
            Form.areatypeid.Text = "";

            Form.etypeName.Value = "";
            Form.etypeName.Text = "";

            Form.buypriceDrp.Text = "无";
            Form.buypriceDrp.Value = 0;

            Form.salepriceDrp.Text = "无";
            Form.salepriceDrp.Value = 0;

            Form.alertdatenum.Text = "";
            Form.billdatenum.Text = "";

            Form.limitdatenum.Value = "";
            Form.limitdatenum.Value = "";
            Form.isUseLimitRbtn.SelectedIndex = 0;

            Form.isUseRbtn.SelectedIndex = 0;
            Form.priceTrackRbtn.SelectedIndex = 0;
            Form.monthdaynum.Text = "";
            Form.monthdaynum.Value = "";

            Form.discountNum.Text = "";
            Form.discountNum.Value = "";

            Form.comment.Text = "";

            // Hides each HPanel in Form.Controls whose name contains "Text". The input panels
            // follow this naming, so a new panel needs such a name to be hidden here.
            foreach (IControl ctrl in Form.Controls)
            {
                if (ctrl is HPanel)
                {
                    if ((ctrl as HPanel).Name.Contains("Text"))
                    {
                        (ctrl as HPanel).IsVisible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a ReviseField code to the panel or panels that must be visible. Receivable and
        /// payable variants of the same setting share one panel.
        /// </summary>
        private void setPanelDisplay(int field)
        {
            switch (field)
            {
                case (int)ReviseField.AreaTypeID: Form.areaText.IsVisible = true; break;
                case (int)ReviseField.EtypeId: Form.etypeText.IsVisible = true; break;
                case (int)ReviseField.BuyPrice: Form.buypriceText.IsVisible = true; break;
                case (int)ReviseField.Price: Form.salepriceText.IsVisible = true; break;
                // Both limit fields show the on/off panel and the number panel together, because
                // doSave reads both controls for these codes.
                case (int)ReviseField.ARLimitTime:
                case (int)ReviseField.PaymentLTime: Form.limitdateText.IsVisible = true; Form.limitdatenumText.IsVisible = true; break;
                case (int)ReviseField.CqDays: 
                case (int)ReviseField.FkCqDays: 
                case (int)ReviseField.DzWarningDays: 
                case (int)ReviseField.FkDzWarningDays: 
                    Form.alertdateText.IsVisible = true; break;
                case (int)ReviseField.DzDays:
                case (int)ReviseField.FkDzDays: Form.billdateText.IsVisible = true; break;
                case (int)ReviseField.ChkSkMonthDay:
                case (int)ReviseField.ChkFkMonthDay: Form.monthdayText.IsVisible = true; Form.monthdaynumText.IsVisible = true; break;
                case (int)ReviseField.PriceTrackEnable: Form.pricetrackText.IsVisible = true; break;
                case (int)ReviseField.SaleZeKou:
                case (int)ReviseField.BuyZeKou: Form.discountText.IsVisible = true; break;
                case (int)ReviseField.Comment: Form.commentText.IsVisible = true; break;
                // Any code outside the enum falls back to the area panel.
                default: Form.areaText.IsVisible = true; break;
            }
        }
        #endregion

        /// <summary>
        /// Ordinals 0 to 17 must match the codes in the drop-down list. doSave converts the
        /// selected value back to a member name with Enum.GetName.
        /// </summary>
        private enum ReviseField
        {
            AreaTypeID,EtypeId,
            BuyPrice,Price,
            ARLimitTime,PaymentLTime,
            CqDays,FkCqDays,
            DzWarningDays,FkDzWarningDays,
            DzDays,FkDzDays,
            ChkSkMonthDay,ChkFkMonthDay,
            PriceTrackEnable,
            SaleZeKou,BuyZeKou,
            Comment
        }
        /// <summary>
        /// Raised when the chosen field changes. For example, value 12 hides all panels and then
        /// shows monthdayText and monthdaynumText.
        /// </summary>
        internal void doFieldChange(object sender, EventArgs e)
        {
            // Treats an empty selection as code 0, which is the area field.
            int field = Form.reviseFieldDrp.Value == null ? 0 : (int)Form.reviseFieldDrp.Value;
            clearPanelDisplay();
            setPanelDisplay(field);
        }

        /// <summary>
        /// Keeps the month-day box usable only while the switch value is not "0". Turning the
        /// switch off also blanks the entered day.
        /// </summary>
        internal void doMonthdayChange(object sender, EventArgs e)
        {
            Form.monthdaynum.IsEnabled = true;
            if (Form.isUseRbtn.Value.ToString() == "0")
            {
                Form.monthdaynum.Text = "";
                Form.monthdaynum.IsEnabled = false;
            }
        }

        /// <summary>
        /// Same rule for the limit-days box: a switch value of "0" clears it and locks it.
        /// </summary>
        internal void doLimitdateChange(object sender, EventArgs e)
        {
            Form.limitdatenum.IsEnabled = true;
            if (Form.isUseLimitRbtn.Value.ToString() == "0")
            {
                Form.limitdatenum.Text = "";
                Form.limitdatenum.IsEnabled = false;
            }
        }

        /// <summary>
        /// Shows a warning naming the selected field. It says every record in the current query
        /// result will be changed and that disabled records are skipped.
        /// </summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            string msg = string.Format("1.您确认批量修改【{0}】字段为新赋予的值吗？\n\n 2.“确定”将会批量修改本次查询结果界面里的所有基础资料，\n\n请慎重选择！\n\n3.停用资料不执行批量修改！"
                                , Form.reviseFieldDrp.SelectedText);
            // Saving happens only inside the OK callback, and the form closes only when doSave
            // succeeds.
            MessageBoxConfirm.ConfirmOk(msg, delegate()
            {
                if (doSave())
                    Form.DoOk();
            });
        }

        /// <summary>
        /// Returns false when no field is selected, leaving returnData untouched. Otherwise it
        /// builds a new returnData holding the field identity and the value read from that field's
        /// editor.
        /// </summary>
        private bool doSave()
        {
            if (string.IsNullOrEmpty(Form.reviseFieldDrp.Text) || (null == Form.reviseFieldDrp.Value)) return false;

            #region 基本情况
            returnData = new HashObject();
            // For example, a selected value of 15 gives FieldName "SaleZeKou" and FieldCode 15.
            returnData["FieldName"] = Enum.GetName(typeof(ReviseField), Form.reviseFieldDrp.Value);
            returnData["FieldCode"] = (int)Form.reviseFieldDrp.Value;
            // Both entries default to empty strings, so a code with no matching case still gets a
            // complete result.
            returnData["FieldText"] = string.Empty;
            returnData["FieldValue"] = string.Empty;
            #endregion

            switch ((int)Form.reviseFieldDrp.Value)
            {
                case (int)ReviseField.AreaTypeID :
                    // Rejects the tree's root area as a value.
                    UIUtils.CheckError(Form.areatypeid.Text == "所有地区", "此地区为根节点，不允许作为地区信息录入，请重新选择！");
                    returnData["FieldText"] = Form.areatypeid.Text;
                    returnData["FieldValue"] = Form.areatypeid.Value; 
                    break;
                case (int)ReviseField.EtypeId :
                    returnData["FieldText"] = Form.etypeName.Text;
                    returnData["FieldValue"] = Form.etypeName.Value ; 
                    break;
                case (int)ReviseField.BuyPrice :
                    returnData["FieldText"] = Form.buypriceDrp.Text;
                    returnData["FieldValue"] = Form.buypriceDrp.Value; 
                    break;
                case (int)ReviseField.Price :
                    returnData["FieldText"] = Form.salepriceDrp.Text;
                    returnData["FieldValue"] = Form.salepriceDrp.Value; 
                    break;
                case (int)ReviseField.ARLimitTime :
                case (int)ReviseField.PaymentLTime :
                    // Any number equal to zero, such as "0" or "0.0", is rejected after the box is
                    // blanked. An empty box passes this check.
                    if (Form.limitdatenum.Text.ToString() != "" && Convert.ToSingle(Form.limitdatenum.Text.ToString()) == 0)
                    {
                        Form.limitdatenum.Text = "";
                        UIUtils.CheckError(true, Form.reviseFieldDrp.Text + "不能为0");
                    }
                    // FieldText carries the on/off switch value and FieldValue carries the number
                    // of days.
                    returnData["FieldText"] = Form.isUseLimitRbtn.Value; 
                    returnData["FieldValue"] = Form.limitdatenum.Text;
                    break;
                case (int)ReviseField.CqDays : 
                case (int)ReviseField.FkCqDays : 
                case (int)ReviseField.DzWarningDays : 
                case (int)ReviseField.FkDzWarningDays : 
                    returnData["FieldText"] = Form.alertdatenum.Text;
                    returnData["FieldValue"] = Form.alertdatenum.Text;
                    break;
                case (int)ReviseField.DzDays :
                case (int)ReviseField.FkDzDays :
                    // An empty day is allowed. A filled day must lie between 1 and 31; for
                    // example, "35" blanks the box before the error is raised.
                    if (!string.IsNullOrEmpty(Form.billdatenum.Text))
                    {
                        decimal _day = decimal.Parse(Form.billdatenum.Text);
                        
                        if (_day < 1 || _day > 31)
                        {
                            Form.billdatenum.Text = "";
                            UIUtils.CheckError(true, "每月对账日期只是能是1-31的整数！");
                        }
                      
                    }
                    returnData["FieldText"] = Form.billdatenum.Text;
                    returnData["FieldValue"] = Form.billdatenum.Text;
                    break;
                case (int)ReviseField.ChkSkMonthDay :
                case (int)ReviseField.ChkFkMonthDay :
                    // An empty box counts as 0, which fails the range check only when the switch
                    // value is "1". With the switch off, an empty day passes.
                    decimal _monthDay =string.IsNullOrEmpty(Form.monthdaynum.Text) ? 0: decimal.Parse(Form.monthdaynum.Text);
                    if ( (_monthDay < 1 || _monthDay > 31) && Form.isUseRbtn.Value.ToString() == "1")
                    {
                        Form.monthdaynum.Text = "";
                        UIUtils.CheckError(true, "月结日期只能是1-31的整数！");
                    }
                    // As with the limit fields, the switch value goes to FieldText and the day
                    // text goes to FieldValue.
                    returnData["FieldText"] = Form.isUseRbtn.Value; 
                    returnData["FieldValue"] = Form.monthdaynum.Text;
                    break;
                case (int)ReviseField.PriceTrackEnable :
                    returnData["FieldText"] = Form.priceTrackRbtn.Value;
                    returnData["FieldValue"] = Form.priceTrackRbtn.Value;
                    break;
                case (int)ReviseField.SaleZeKou :
                case (int)ReviseField.BuyZeKou :
                    // A discount equal to zero is refused in the same way as a zero limit.
                    if (Form.discountNum.Text.ToString() != "" && Convert.ToSingle(Form.discountNum.Text.ToString()) == 0)
                    {
                        Form.discountNum.Text = "";
                        UIUtils.CheckError(true, Form.reviseFieldDrp.Text + "不能为0");
                    }
                    returnData["FieldText"] = Form.discountNum.Text;
                    returnData["FieldValue"] = Form.discountNum.Text;
                    break;
                case (int)ReviseField.Comment :
                    returnData["FieldText"] = Form.comment.Text;
                    returnData["FieldValue"] = Form.comment.Text;
                    break;
                default:
                    break;
            } 
            return true;
        }

        public BatchReviseBtypeLineAction(BatchReviseBtypeLineForm form)
            : base(form)
        {
        }
        public BatchReviseBtypeLineAction()
            : base()
        {
        }
        protected override BatchReviseBtypeLineForm CreateForm()
        {
            // Builds the form from its GAML layout file.
            return GamlReader.LoadForm<BatchReviseBtypeLineForm>("Base/BatchReviseBtypeLine.gaml");
        }
    }
}
