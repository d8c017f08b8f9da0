/*
 * Edits a price-protection or price-adjustment entry on the client. doConfirm checks the old and
 * new prices, turns the three dates into strings and saves the form data through the service
 * proxy. The save callback reads an integer result code. On success it either writes a notice onto
 * the second tab or shows a message and then clears the entry fields. doShowPrice1 and doShowPrice
 * open PriceProtectSetPriceAction as a modal picker, passing the chosen product, customer, branch
 * and lx, and copy the picked "value" into the old price field. The branch fields are shown, and
 * required before the picker opens, only when SysData.IfSType is set.
 */
#region AssemblyInfo
using System;
using System.Collections.Generic;
using Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.ComponentModel;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.PriceProtect.Proxy;

#endregion
namespace CarpaClient.PriceProtect
{
    /// <summary>
    /// 调价 
    /// </summary>
    public class PriceProtectSetEditAction : PageAction<PriceProtectSetEditForm, PriceProtectSetEditServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            // The branch name field and its panel are shown only in branch mode. The picker
            // handlers check the same flag before they require a branch.
            this.Form.stypeFullName.IsVisible = SysData.IfSType;
            this.Form.StypePanel.IsVisible = SysData.IfSType;
        }


        /// <summary>
        /// 确认调价处理 
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            //验证
            if (this.Form.oldprice.Value == null)
            {
                // A null old price is reported. A non-null value goes through Convert.ToDecimal
                // and must be above zero, so 0 or -5 is reported while 0.01 passes. The new price
                // gets the same two checks.
                UIUtils.CheckError(true, "原价格无效！");
            }
            else
            {
                if (Convert.ToDecimal(this.Form.oldprice.Value) <= 0)
                {
                    UIUtils.CheckError(true, "原价格必须大于0！");
                }
            }
            if (this.Form.newprice.Value == null)
            {
                UIUtils.CheckError(true, "新价格无效！");
            }
            else
            {
                if (Convert.ToDecimal(this.Form.newprice.Value) <= 0)
                {
                    UIUtils.CheckError(true, "新价格必须大于0！");
                }
            }
            //保存数据
            var postedData = this.Form.SaveData();
            // SaveData returns date values, and each of the three is overwritten by its
            // DateUtils.DateToStr string before posting.
            postedData["startdate"] = DateUtils.DateToStr(postedData["startdate"]);
            postedData["enddate"] = DateUtils.DateToStr(postedData["enddate"]);
            postedData["jzdate"] = DateUtils.DateToStr(postedData["jzdate"]);
            // A waiting indicator is shown before the save. The lambda below runs with the
            // service's integer result code.
            this.Service.ShowWaiting(this.Form, "请稍候...");
            this.Service.SavePpData(postedData, (int r) =>
            {
                // A code of 0 means success. A code of -2 gets the message that all-branch
                // permission is needed to set all branches, and any other code gets the generic
                // save-failed message.
                if (r == 0)
                {
                    //生成公告
                    if (this.Form.lx.Value.ToString() == "149")//价格保护
                    {
                        // Switches to tab index 1 and fills t1 to t6 as a notice: the customer as
                        // addressee, the product with its new price, the purchase date range, the
                        // reporting deadline, the company and today's date. Focus then moves to
                        // btnx.
                        this.Form.pControl.SelectedTabIndex = 1;
                        this.Form.t1.Text = "尊敬的" + this.Form.btypeFullName.Text + ":";
                        // An empty branch name becomes the literal wording for all branches. For
                        // example, in branch mode with no branch chosen, the sentence names all
                        // branches.
                        string stype = string.IsNullOrEmpty(this.Form.stypeFullName.Text) ? "全部分支机构" : this.Form.stypeFullName.Text;
                        if (SysData.IfSType)
                        {
                            this.Form.t2.Text = "    本公司(" + stype + ")对" + this.Form.ptypeFullName.Text + "进行了批发调价，新的批发价格为" + this.Form.newprice.Text + "元。";
                        }
                        else
                        {
                            this.Form.t2.Text = "    本公司对" + this.Form.ptypeFullName.Text + "进行了批发调价，新的批发价格为" + this.Form.newprice.Text + "元。";
                        }
                        this.Form.t3.Text = "请将从" + DateUtils.DateToStr(this.Form.startdate.Text) + "到" + DateUtils.DateToStr(this.Form.enddate.Text) + "之间从我公司购进但至今仍未售出的";
                        this.Form.t4.Text = this.Form.ptypeFullName.Text + "在" + DateUtils.DateToStr(this.Form.jzdate.Text) + "前报过来，以领取价格补贴。";
                        this.Form.t5.Text = this.Form.company.Value.ToString();
                        this.Form.t6.Text = DateTime.Now.ToShortDateString();
                        this.Form.btnx.Focus();
                    }
                    else
                    {
                        string message = "保存数据成功！";
                        // The reset runs only after the user closes the success message. The next
                        // entry then starts with an empty product, customer and prices, and all
                        // three dates set to today.
                        MessageBoxShowClosedHandler messageClosedHandler = () =>
                        {
                            this.Form.ptypeFullName.Value = "";
                            this.Form.btypeFullName.Value = "";
                            this.Form.oldprice.Value = "";
                            this.Form.newprice.Value = "";
                            this.Form.startdate.Value = DateTime.Now.ToShortDateString();
                            this.Form.enddate.Value = DateTime.Now.ToShortDateString();
                            this.Form.jzdate.Value = DateTime.Now.ToShortDateString();
                            this.Form.ptypeFullName.Focus();
                        };
                        MessageBox.Show(message, messageClosedHandler);
                    }
                }
                else if (r == -2)
                {
                    UIUtils.CheckError(true, "拥有所有分支机构权限才能设置所有分支机构！");
                }
                else
                {
                    UIUtils.CheckError(true, "保存数据失败！");
                }
            });
        }
        /// <summary>
        /// 确认调价处理 
        /// </summary>
        public void doConfirmX(object sender, EventArgs e)
        {
            // Goes back to the entry tab after a notice has been shown. It clears the same fields
            // as the post-save reset in doConfirm.
            this.Form.pControl.SelectedTabIndex = 0;
            this.Form.ptypeFullName.Value = "";
            this.Form.btypeFullName.Value = "";
            this.Form.oldprice.Value = "";
            this.Form.newprice.Value = "";
            this.Form.startdate.Value = DateTime.Now.ToShortDateString();
            this.Form.enddate.Value = DateTime.Now.ToShortDateString();
            this.Form.jzdate.Value = DateTime.Now.ToShortDateString();
            this.Form.ptypeFullName.Focus();
        }
        /// <summary>
        /// 单击打开线图（价格保护）
        /// </summary>
        public void doShowPrice1(object sender, EventArgs e)
        {
            //调入id为货号，单击打开线图
            IHashObject postedData;
            // The picker needs a product and a customer, plus a branch in branch mode. If any is
            // empty the handler returns without any message.
            if (this.Form.ptypeFullName.Text == "" || this.Form.btypeFullName.Text == "") return;
            if (SysData.IfSType == true && this.Form.stypeFullName.Text == "") return;
            postedData = Form.PageParams.Clone();
            postedData["ptypeid"] = this.Form.ptypeFullName.Value;
            postedData["btypeid"] = this.Form.btypeFullName.Value;
            postedData["stypeid"] = this.Form.stypeFullName.Value;
            postedData["lx"] = this.Form.lx.Value;
            // The picker gets the cloned page parameters together with the four ids. Its Ok
            // handler converts the picked "value" to decimal and writes it into oldprice.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PriceProtectSetPriceAction));
            postedData.CopyTo(action.PageParams);
            action.ExecuteModal();

            action.Form.Ok += (object sender1, CancelEventArgs e1) =>
            {
                this.Form.oldprice.Value = Convert.ToDecimal(action.Form.SaveData()["value"]);
            };

        }
        /// <summary>
        /// 回车打开线图（价格保护）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowPrice(object sender, EnterPressEventArgs e)
        {
            // Enter on an empty old price opens the same picker as doShowPrice1, and focus returns
            // to oldprice after Ok. If a price is already present, Enter just moves focus on to
            // the new price.
            if (this.Form.oldprice.Value == null)
            {
                //打开线图
                IHashObject postedData;
                if (this.Form.ptypeFullName.Text == "" || this.Form.btypeFullName.Text == "") return;
                if (SysData.IfSType == true && this.Form.stypeFullName.Text == "") return;
                postedData = Form.PageParams.Clone();
                postedData["ptypeid"] = this.Form.ptypeFullName.Value;
                postedData["btypeid"] = this.Form.btypeFullName.Value;
                postedData["stypeid"] = this.Form.stypeFullName.Value;
                postedData["lx"] = this.Form.lx.Value;
                PageAction action = ObjectFactory.Create<PageAction>(typeof(PriceProtectSetPriceAction));
                postedData.CopyTo(action.PageParams);
                action.ExecuteModal();
                action.Form.Ok += (object sender1, CancelEventArgs e1) =>
                {

                    //价格
                    this.Form.oldprice.Value = Convert.ToDecimal(action.Form.SaveData()["value"]);

                    this.Form.oldprice.Focus();
                };
            }
            else
            {

                this.Form.newprice.Focus();
            }
        }
        /// <summary>
        /// 加载时，初始化分支机构信息
        /// </summary>
        public void doInitStype(object sender, EventArgs e)
        {
            // Prefills the branch id and display name from the page parameters stypeid and
            // sfullname.
            this.Form.stypeFullName.Value = this.PageParams.GetValue<string>("stypeid");
            this.Form.stypeFullName.Text = this.PageParams.GetValue<string>("sfullname");
        }
        #region Construtor
        /// <summary>
        /// 传入要执行的表单
        /// </summary>
        /// <param name="form"></param>
        public PriceProtectSetEditAction(PriceProtectSetEditForm form) : base(form) { }
        public PriceProtectSetEditAction() : base() { }
        #endregion
        protected override PriceProtectSetEditForm CreateForm()
        {
            // The form layout comes from the gaml file at this relative path.
            return GamlReader.LoadForm<PriceProtectSetEditForm>("PriceProtect/PriceProtectSetEdit.gaml");
        }

    }
}
