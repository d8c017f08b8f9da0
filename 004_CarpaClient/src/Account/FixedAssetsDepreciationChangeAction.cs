/*
 * Edits a fixed-asset depreciation change document. With a nonzero "id" page parameter, BindData
 * loads an existing record and locks the form read-only. Otherwise the user picks a card, and
 * doCardChange fetches the card's current salvage, depreciation method and life into both editable
 * fields and "old" fields. doSalvage keeps net salvage and its rate in step against the original
 * value. doConfirm collects the data, runs CheckInfo, asks for confirmation with wording that
 * depends on later alterations, then saves asynchronously and reports the returned status code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Account.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Account
{
    public class FixedAssetsDepreciationChangeAction : ReportBasePager<FixedAssetsDepreciationChangeForm, FixedAssetsDepreciationChangeServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            // The business date is editable only with the update-bill-date limit, and the month
            // field is synced to the method already selected on the form.
            Form.businessdate.IsEnabled = Limit.LIMIT_UPDATE_BILLDATE;
            SetMonthEnable();
        }

        /// <summary>
        /// Enables the month field only when the depreciation method's text appears within
        /// "0,1,2,5". For example, value 3 gives false, so the field is disabled and its value
        /// forced to 0, while value 2 keeps it enabled.
        /// </summary>
        private void SetMonthEnable()
        {
            string str = "0,1,2,5";
            Form.durmonth.IsEnabled = str.Contains(Form.depreciationmean.Value.ToString());
            if (!str.Contains(Form.depreciationmean.Value.ToString()))
                Form.durmonth.Value = 0;
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {

            var data = Form.SaveData(false, true);
            // When the work panel is hidden, the work-quantity fields are blanked so values from
            // an earlier method selection are not sent with the save.
            if (!Form.workpanel.IsVisible)
            {
                data["expectwork"] = "";
                data["finishwork"] = "";
                data["workunit"] = "";
            }
            // The card id is also the key used to invalidate the cached asset info after a
            // successful save.
            data["cardid"] = Form.CardUserCode.Value;
            // Validation runs before the server is asked about later alterations and before the
            // user is prompted.
            CheckInfo(data);
            // If the server reports alterations after this date, the prompt also warns that
            // changes after the current business date will be cleared. Otherwise it only warns
            // that the depreciation schedule will be recalculated.
            String content = Service.IsHaveDepreciationAlteration(data) ? "保存本单后将重新计算折旧计划，同时当前单据业务日期之后的折旧方式变更将被清除，是否继续？" : "保存本单后将重新计算折旧计划，是否继续？";
            MessageBoxConfirm.ConfirmOk(content, delegate
            {
                // The save callback receives a list whose first item is an int status code and
                // whose second is an error text.
                Service.Save(data, delegate(IList result)
                {
                    var backFlag = (int)result[0];
                    var errInfo = Convert.ToString(result[1]);
                    // An empty error text is replaced by a generic message; only the -2 branch
                    // shows this text.
                    if (errInfo == string.Empty)
                        errInfo = "发生异常错误，错误类型1001";
                    // Status 0 is success: cached base info for the card is invalidated because
                    // the save rewrites its depreciation periods and amounts. -1 means zero
                    // remaining periods, -3 means a zero depreciable amount, -2 shows the server's
                    // text, and any other code shows a generic failure.
                    if (backFlag == 0)
                    {
                        //保存方法更新表记录--折旧期数和折旧金额
                        XWClientBaseInfoCache.InvalidateBaseInfoCache("assets", data["cardid"]);
                        new MessageBoxDelegate().doMessageBoxDelegateOk("保存成功!", Form);
                    }
                    else if (backFlag == -2)
                        new MessageBoxDelegate().doMessageBoxDelegateOk(errInfo, Form);
                    else if (backFlag == -1)
                        new MessageBoxDelegate().doMessageBoxDelegateOk("可再折旧期数为0，不能生成折旧计划表，无法保存", Form);
                    else if (backFlag == -3)
                        new MessageBoxDelegate().doMessageBoxDelegateOk("可折旧金额为0，不能生成折旧计划表，无法保存", Form);
                    else
                        new MessageBoxDelegate().doMessageBoxDelegateOk(string.Format("发生未知错误，无法完成保存！", Convert.ToString(errInfo)), Form);

                    // The form is closed after every status, successful or not, once the message
                    // has been issued.
                    Form.Close();
                });
            });

        }
        /// <summary>
        /// Checks rules in this order: double-declining life over 2 years, salvage fields filled,
        /// salvage at most half the original value, finished work at most expected work, branch
        /// opened and initialised, business date within the fiscal period, no later operations on
        /// the card, and card not posted. Each rule goes to UIUtils.CheckError with its message.
        /// </summary>
        private void CheckInfo(IHashObject data)
        {
            //双倍余额时，需检查使用年限是否大于2
            UIUtils.CheckError(data.GetValue<int>("depreciationmean") == 3 && !(data.GetValue<int>("duryear") > 2), "双倍余额递减法时，预计使用年限必须是大于2");
            //预计净残值不允许超过原值的一半…… 
            if (Form.netsalvage.Text == "")
                UIUtils.CheckError(true, "请输入预计净残值");
            if (Form.netsalvagerate.Text == "")
                UIUtils.CheckError(true, "预计净残值率");
            // Example: with an original value of 10000 the limit is 10000 / 2 = 5000, so a net
            // salvage of 5001 fails and 5000 passes.
            UIUtils.CheckError((Convert.ToDouble(Form.netsalvage.Text) > (Convert.ToDouble(Form.total.Value.ToString())) / 2), "预计净残值不能大于原值的一半！");
            //已提工作量要小于预计工作总量
            if (Form.workpanel.IsVisible)
            {
                // Checked only while the work panel is visible; both quantities are read as ints
                // before being compared.
                UIUtils.CheckError((Convert.ToDouble(data.GetValue<int>("finishwork")) > Convert.ToDouble(data.GetValue<int>("expectwork"))), "已提工作量不能大于预计工作总量");
            }
            //分支机构的账套尚未生成，无法处理
            if (Service.VerifyStypeid(data.GetValue<string>("stypeid")))
            {
                // The wording depends on the product name: for "V3" the message refers to the
                // system as a whole, otherwise to the selected branch.
                if (AppUtilsClient.produceName.Equals("V3"))
                    UIUtils.CheckError(true, "系统未开账，不能进行变更操作！");
                else
                    UIUtils.CheckError(true, "所选分支机构未开账，不能进行变更操作！");
            }
            if (Service.VerifyStypeid1(data.GetValue<string>("stypeid")))
            {
                if (AppUtilsClient.produceName.Equals("V3"))
                    UIUtils.CheckError(true, "系统未初始化，不能进行变更操作！");
                else
                    UIUtils.CheckError(true, "所选分支机构未初始化，不能进行变更操作！");
            }
            //检验该记录的单据日期是否在财务期间内
            if (Service.VerifyBusinessdate1(data))
                UIUtils.CheckError(true, "业务日期请选择在该财务期间内！");
            //改卡片在该时刻之后有操作记录的，不能进行变更

            if (Service.VerifyBusinessdate(data))
            {
                // The message includes the asset's user code, or an empty string when the data has
                // none.
                UIUtils.CheckError(true, "资产编号" + data.GetValue<string>("usercode", string.Empty) + "在本单据日期之后已有操作记录，不能进行变更操作");
                // 资产编号A017在本单据日期之后已有操作记录，不能进行变更操作
            }
            //检验所选卡片是否审核
            if (Service.VerifyCardStatus(data.GetValue<string>("cardid")))
                UIUtils.CheckError(true, "已入账状态卡片不能进行变更操作！");
        }
        /// <summary>
        /// 查看源卡片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doViewCard(object sender, EventArgs e)
        {
            // Does nothing until a card is chosen; otherwise it opens the card edit page modally
            // in "query" mode for that card id.
            if (Form.CardUserCode.Value == null || Form.CardUserCode.Value.ToString() == "")
                return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.FixedassetscardEditAction));
            action.PageParams["type"] = "query";
            action.PageParams["cardid"] = Form.CardUserCode.Value;
            action.ExecuteModal();
        }
        /// <summary>
        /// 资产卡片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCardChange(Object sender, EventArgs e)
        {
            // The selector's Tag identifies the trigger: "2" is the full-name selector and "3" the
            // user-code selector, and only that one gets its text and value set from the fetched
            // card.
            var selector = sender as XWSelectorEdit;
            var cardId = selector.Value.ToString();
            // An empty card id resets the card, salvage and life fields and sets the method list
            // back to index 2, the same defaults doClear uses.
            if (string.IsNullOrEmpty(cardId))
            {
                Form.CardFullName.Text = "";
                Form.CardFullName.Value = "";
                Form.CardUserCode.Text = "";
                Form.CardUserCode.Value = "";
                Form.netsalvage.Text = string.Empty;
                Form.netsalvagerate.Text = string.Empty;
                Form.depreciationmean.SelectedIndex = 2;
                Form.duryear.Text = string.Empty;
                Form.durmonth.Value = 0;
                return;
            }

            // Fetches the card's current depreciation settings asynchronously; a null or empty
            // result leaves the form unchanged.
            Service.doGetOldInformation(cardId, delegate(IHashObject data)
            {
                if (data != null && data.Count > 0)   //选择资产，带出资产卡片信息
                {
                    // The control updates are queued through the form's dispatcher, while the
                    // DataController writes after this block run directly in the callback, so they
                    // can take effect before these updates.
                    Form.Dispatcher.BeginInvoke(() =>
                    {
                        if (selector.Tag.ToString() == "2")
                        {
                            Form.CardFullName.Text = data.GetValue<string>("fullname");
                            Form.CardFullName.Value = data["cardid"];
                        }
                        else if (selector.Tag.ToString() == "3")
                        {
                            Form.CardUserCode.Text = data.GetValue<string>("usercode");
                            Form.CardUserCode.Value = data["cardid"];
                        }
                        Form.total.Value = data.GetValue<string>("total");
                        Form.netsalvage.Text = data.GetValue<string>("netsalvage");
                        Form.netsalvagerate.Text = data.GetValue<string>("netsalvagerate");
                        Form.depreciationmean.SelectedIndex = data.GetValue<int>("depreciationmean");
                        // Method index 5 shows the work-quantity panel and makes expected and
                        // finished work required.
                        Form.workpanel.IsVisible = Form.depreciationmean.SelectedIndex == 5;
                        Form.expectwork.Required = Form.workpanel.IsVisible;
                        Form.finishwork.Required = Form.workpanel.IsVisible;
                        Form.expectwork.Text = data.GetValue<string>("expectwork");
                        Form.finishwork.Text = data.GetValue<string>("finishwork");
                        Form.workunit.Text = data.GetValue<string>("workunit");
                        Form.duryear.Text = data.GetValue<string>("duryear");
                        Form.durmonth.Value = data.GetValue<string>("durmonth");
                        // The "old" fields keep the card's values before the change, next to the
                        // editable new values.
                        Form.oldnetsalvage.Value = data.GetValue<string>("netsalvage");
                        Form.oldnetsalvagerate.Value = data.GetValue<string>("netsalvagerate");
                        Form.olddepreciationmean.Value = data.GetValue<int>("depreciationmean");
                        Form.oldduryear.Value = data.GetValue<string>("duryear");
                    });
                    if (selector.Tag.ToString() == "2")
                    {
                        // The card id and display text are also written to the data controller so
                        // the triggering selector's bound fields match.
                        Form.DataController.SetValue(Form.CardFullName.DataField, data["cardid"]);
                        Form.DataController.SetValue(Form.CardFullName.DisplayField, data.GetValue<string>("fullname"));
                    }
                    else if (selector.Tag.ToString() == "3")
                    {
                        Form.DataController.SetValue(Form.CardUserCode.DataField, data["cardid"]);
                        Form.DataController.SetValue(Form.CardUserCode.DisplayField, data.GetValue<string>("usercode"));
                    }
                }
            });
        }
        /// <summary>
        /// 预计净残值计算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSalvage(object sender, EventArgs e)
        {
            // Keeps net salvage and its rate, a percentage of the original value, in step; the
            // sender's DataField tells which one was edited.
            if (Form.total.Value == null) return;
            if (Form.netsalvage.Text == "" && Form.netsalvagerate.Text == "")
                return;
            if (((NumberEdit)sender).DataField == "netsalvage")
            {
                if (Form.netsalvage.Text == "")
                    return;
                // Example: with a total of 10000 and a salvage of 2000, the rate becomes 2000 /
                // 10000 * 100 = 20. A salvage above 5000 clears both fields and reports the
                // half-value rule.
                if ((Convert.ToDouble(Form.netsalvage.Text) > (Convert.ToDouble(Form.total.Value.ToString())) / 2))    //净残值不允超出原值的一半
                {
                    Form.netsalvagerate.Text = string.Empty;
                    Form.netsalvage.Text = string.Empty;
                    UIUtils.CheckError(true, "预计净残值不能大于原值的一半！");
                }
                // A zero original value yields a rate of "0" instead of dividing by zero.
                if (Convert.ToDouble(Form.total.Value) == 0)
                    Form.netsalvagerate.Text = "0";
                else
                    Form.netsalvagerate.Text = ((Convert.ToDouble(Form.netsalvage.Text) / Convert.ToDouble(Form.total.Value)) * 100).ToString();
            }
            else
            {
                if (Form.netsalvagerate.Text == "")
                    return;
                // The rate is capped at 50, matching the half-value rule on the amount. For
                // example, a rate of 5 with a total of 10000 gives a salvage of 5 * 10000 / 100 =
                // 500.
                if (Convert.ToDouble(Form.netsalvagerate.Text) > 50)
                {
                    Form.netsalvagerate.Text = string.Empty;
                    Form.netsalvage.Text = string.Empty;
                    UIUtils.CheckError(true, "预计净残值率不能大于50%！");
                }
                Form.netsalvage.Text = ((Convert.ToDouble(Form.netsalvagerate.Text)) * Convert.ToDouble(Form.total.Value) / 100).ToString();
            }
        }
        public void doLoaded(object sender, EventArgs e)
        {
            BindData();
        }
        private void BindData()
        {
            // A nonzero "id" means an existing change record is being viewed. It is loaded, every
            // editable field is disabled and the OK button is hidden, so nothing can be changed or
            // saved.
            if (PageParams.GetValue<int>("id", 0) != 0)
            {
                string id = PageParams.GetValue<string>("id");
                Service.doGetInformation(id, delegate(IHashObject data)
                {
                    //格式化输出界面，添加附属信息
                    //资产编号和资产名称只可查看不可编辑
                    Form.StypeId.IsEnabled = false;
                    Form.CardFullName.IsEnabled = false;
                    Form.CardUserCode.IsEnabled = false;
                    Form.netsalvage.IsEnabled = false;
                    Form.netsalvagerate.IsEnabled = false;
                    Form.depreciationmean.IsEnabled = false;
                    Form.duryear.IsEnabled = false;
                    Form.durmonth.IsEnabled = false;
                    Form.businessdate.IsEnabled = false;
                    Form.OK.IsVisible = false;

                    Form.expectwork.IsEnabled = false;
                    Form.finishwork.IsEnabled = false;
                    Form.workunit.IsEnabled = false;

                    // The data source is assigned first; the method index and both selectors'
                    // display and data fields are then written explicitly from the loaded record.
                    Form.DataSource = data;
                    Form.depreciationmean.SelectedIndex = data.GetValue<int>("depreciationmean");
                    Form.StypeId.Form.DataController.SetValue(Form.StypeId.DisplayField, data.GetValue<string>("sfullname"));
                    Form.StypeId.Form.DataController.SetValue(Form.StypeId.DataField, data.GetValue<string>("stypeid"));
                    Form.CardUserCode.Form.DataController.SetValue(Form.CardUserCode.DisplayField, data.GetValue<string>("usercode"));
                    Form.CardUserCode.Form.DataController.SetValue(Form.CardUserCode.DataField, data.GetValue<string>("cardid"));
                    Form.CardFullName.Form.DataController.SetValue(Form.CardFullName.DisplayField, data.GetValue<string>("fullname"));
                    Form.CardFullName.Form.DataController.SetValue(Form.CardFullName.DataField, data.GetValue<string>("cardid"));
                    // Work panel visibility follows the loaded method, the same way as in
                    // doCardChange and DepreciationMeanChange.
                    Form.workpanel.IsVisible = Form.depreciationmean.SelectedIndex == 5;
                    Form.expectwork.Required = Form.workpanel.IsVisible;
                    Form.finishwork.Required = Form.workpanel.IsVisible;
                });
            }
        }
        /// <summary>
        /// 核算单位选择清空信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doClear(object sender, EventArgs e)
        {
            // If a branch is chosen, the server is asked for its setup. A sfperiod of 0 shows a
            // message, and once it is dismissed the branch selection is cleared. The card and
            // depreciation fields below are cleared at once, without waiting for the reply.
            if (Form.StypeId.Value != null) Service.getVerifyID(Form.StypeId.Value.ToString(), delegate(IHashObject result)
            {
                if (result.GetValue<int>("sfperiod") == 0)
                {
                    Galbenia.Windows.Common.MessageBox.Show("请先设置当前分支机构的启用期间，再执行当前操作！", delegate
                    {
                        Form.StypeId.Text = "";
                        Form.StypeId.Value = null;
                        Form.StypeId.Value = null;
                        Form.StypeId.Text = "";

                    });
                }
            });
            // These resets match the empty-card branch of doCardChange.
            Form.CardFullName.Text = "";
            Form.CardFullName.Value = "";
            Form.CardUserCode.Text = "";
            Form.CardUserCode.Value = "";
            Form.netsalvage.Text = string.Empty;
            Form.netsalvagerate.Text = string.Empty;
            Form.depreciationmean.SelectedIndex = 2;
            Form.duryear.Text = string.Empty;
            Form.durmonth.Value = 0;
        }
        /// <summary>
        /// 折旧方法选择并做界面处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DepreciationMeanChange(Object sender, EventArgs e)
        {
            // The method selector's value is parsed as an int. Value 5 shows the work panel and
            // makes its two quantity fields required, and SetMonthEnable then re-evaluates the
            // month field.
            Form.workpanel.IsVisible = int.Parse((sender as DropDownEdit).Value.ToString()) == 5;
            Form.expectwork.Required = Form.workpanel.IsVisible;
            Form.finishwork.Required = Form.workpanel.IsVisible;
            SetMonthEnable();
        }

        public FixedAssetsDepreciationChangeAction(FixedAssetsDepreciationChangeForm form) : base(form) { }
        public FixedAssetsDepreciationChangeAction() { }

        protected override FixedAssetsDepreciationChangeForm CreateForm()
        {
            return GamlReader.LoadForm<FixedAssetsDepreciationChangeForm>("Account/FixedAssetsDepreciationChange.gaml");
        }
    }
}
