/*
 * Drives the print-settings dialog. Initialize loads the print-number checkbox from the server
 * context and enables the start-number box only when that checkbox and the server flag "xglsm" are
 * both true. doOk validates the start number, copy count and price type before handing off to
 * Form.DoOk. The price-type selectors open SelectSalePriceTypeAction through SelectPricrType. The
 * static IsOnEnterPress flag links doOnEnterPress to the doSelectPriceType call that follows it.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Base.Proxy;
using Galbenia.Common;

namespace CarpaClient.Base
{
    public class SetPrintParameterAction : PageAction<SetPrintParameterForm, SetPrintParameterServiceProxy>
    {
        /// <summary>
        /// Static, so every instance of this action shares one flag. doOnEnterPress sets it after
        /// opening the selector, and the next doSelectPriceType call clears it without opening the
        /// selector again.
        /// </summary>
        static bool IsOnEnterPress = false;

        public override void Initialize()
        {
            base.Initialize();
            // Must run before the enable check below, because that check reads the IsChecked value
            // DataBand has just set.
            this.DataBand();
            this.Form.StartPrintno.MaxLength = 5;
            // Casting ServerContext["xglsm"] to bool throws if the entry is null or not a bool.
            if (Form.IsPrintNo.IsChecked && (bool)ServerContext["xglsm"])
            {
                Form.StartPrintno.IsEnabled = true;
            }
            else
                Form.StartPrintno.IsEnabled = false;
        }

        /// <summary>
        /// 对界面显示进行数据绑定
        /// </summary>
        private void DataBand()
        {
            // Convert.ToInt32 turns a null entry into 0, which leaves the box unchecked. Only the
            // value 1 checks it.
            Form.IsPrintNo.IsChecked = Convert.ToInt32(ServerContext["isprintno"]) == 1;
        }
        #region 页面事件
        internal void doOk(object sender, EventArgs e)
        {
            string tmpStartPrintNo = Form.StartPrintno.Text;

            // An empty start number skips validation. A non-empty one must parse as a float and
            // must not start with a sign, so "-12" parses but is still rejected.
            if (!string.IsNullOrEmpty(tmpStartPrintNo))
            {
                float f = 0;
                bool flag = float.TryParse(tmpStartPrintNo, out f);
                if (flag == false) { MessageBox.Show("起始流水号录入有误。"); return; }
                else if (!flag || AppUtils.Left(tmpStartPrintNo, 1) == "-" || AppUtils.Left(tmpStartPrintNo, 1) == "+") { MessageBox.Show(string.Format("起始流水号录入有误。")); return; }
            }

            string tmpPrintNo = Form.txtPrintNo.Text;
            // The checks run in order, and the first failure throws through CheckError; the catch
            // shows its message and stops before Form.DoOk. A non-numeric copy count such as "abc"
            // makes Convert.ToInt32 throw, and that exception's message is shown the same way.
            try
            {
                CheckError(tmpPrintNo.Length <= 0, "不能输入空的打印份数.");
                CheckError(tmpPrintNo.IndexOf(".") > 0, "只能输入大于1的整数,请重新输入.");
                CheckError(Convert.ToInt32(Form.txtPrintNo.Text) < 1, "默认打印数量应该大于等于1.");
                CheckError(string.IsNullOrEmpty(Form.sePriceType.Text), "必须选择一个预设打印单价.");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            Form.DoOk();
        }

        /// <summary>
        /// Turns a failed condition into an exception whose message is the user-facing text, so
        /// doOk can handle every check in one catch.
        /// </summary>
        private void CheckError(bool error, string msg)
        {
            if (error) throw new Exception(msg);
        }

        /// <summary>
        /// When the box is disabled its text is also cleared, so doOk then sees an empty start
        /// number and skips its check.
        /// </summary>
        internal void chkClick(object sender, EventArgs e)
        {
            if (Form.IsPrintNo.IsChecked && (bool)ServerContext["xglsm"])
            {
                Form.StartPrintno.IsEnabled = true;
            }
            else
            {
                Form.StartPrintno.Text = "";
                Form.StartPrintno.IsEnabled = false;
            }
        }

        internal void doCheck(object sender, EventArgs e)
        {
            Form.IsPrintNo.IsChecked = !Form.IsPrintNo.IsChecked;
        }

        internal void doSelectPriceType(object sender, EventArgs e)
        {
            SelectorEdit se = sender as SelectorEdit;
            if (!IsOnEnterPress)
            {
                SelectPricrType("", se.Name);
            }
            IsOnEnterPress = false;
        }

        /// <summary>
        /// Opens the price-type picker modally, using like as the filter and the sender name as a
        /// page parameter. On Ok, the selected row's pricetypeid and displayname fill the second
        /// field pair when the sender is "sePriceType2" and the first pair for any other name.
        /// Focus then moves on from sePriceType in both cases.
        /// </summary>
        private void SelectPricrType(string like, string senderName)
        {
            var action = new SelectSalePriceTypeAction();
            action.PageParams["liketype"] = like;
            action.PageParams["sendername"] = senderName;
            action.ExecuteModal();
            action.Form.Ok += (s1, e1) =>
            {
                HashObject hobj = action.Form.grid.SelectedRowData as HashObject;

                if (senderName == "sePriceType2")
                {
                    this.Form.txtPeiceType2.Text = hobj["pricetypeid"] as string;
                    this.Form.sePriceType2.Text = hobj["displayname"] as string;
                    this.Form.sePriceType2.Value = hobj["displayname"] as string;
                }
                else
                {
                    this.Form.txtPeiceType.Text = hobj["pricetypeid"] as string;
                    this.Form.sePriceType.Text = hobj["displayname"] as string;
                    this.Form.sePriceType.Value = hobj["displayname"] as string;
                }

                Form.sePriceType.FocusNext();
            };
        }

        /// <summary>
        /// The typed text becomes the picker's filter. The flag is set after the picker runs, so
        /// the selection event that follows does not open a second picker with an empty filter.
        /// </summary>
        internal void doOnEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit se = sender as SelectorEdit;
            string like = se.Text;
            SelectPricrType(like, se.Name);
            IsOnEnterPress = true;
        }
        #endregion
        #region 自动生成

        public SetPrintParameterAction(SetPrintParameterForm form)
            : base(form) { }
        public SetPrintParameterAction() { }

        protected override SetPrintParameterForm CreateForm()
        {
            return GamlReader.LoadForm<SetPrintParameterForm>("Base/SetPrintParameter.gaml");
        }
        #endregion
    }
}
