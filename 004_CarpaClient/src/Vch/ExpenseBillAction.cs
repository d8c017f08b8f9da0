/*
 * Drives the expense bill screen on top of the money-bill base action, using a form loaded from
 * its GAML layout. It sets control states from a hidden read-only flag, the permission limits and
 * the "isini" page parameter, where 1 marks an opening-balance bill. Before the base save checks,
 * it validates the alert-day field. It wraps toolbar commands so they run only while their button
 * is usable, and opens the attachment dialog. It also runs spreadsheet imports through ImportUtils
 * and the service proxy, appending the imported rows to the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Utils;
using CarpaClient.Plug;
using Carpa.Net;
using CarpaClient.ImportOCX;
using CarpaClient.QP.Vch;
using Carpa.Silverlight;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using SelneFen.Vch;

namespace CarpaClient.Vch
{
    public class ExpenseBillAction : MoneyBillAction<ExpenseBillForm, ExpenseBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // The import button is shown only when the user holds the expense-import permission.
            Form.btnImport.IsVisible = Limit.LIMIT_EXPENSE_IMPORT;
        }

        public override void _refreshUI()
        {
            var form = this.Form;
            
            // Only the exact string "1" makes the bill read-only; any other value, including an
            // empty one, leaves the controls editable.
            string gridReadOnly = form.hdnGridReadOnly.Value.ToString();

            bool isEnable = (gridReadOnly != "1");

            IControl[] ctrlarr =
            {
                form.BillDate,
                form.BillCode,
                form.Employee,
                form.Subsite,
                form.Department,
                form.Btype,
                form.Explain,
                form.Comment,
                form.ShowHeadDetail,
                form.UserCodeOrFullName,
                form.QueryFilter,
                form.QueryPtype,
                form.Atype,
                form.TotalInmoney,
                form.btnSendMessage,
                form.LoadAuditBill,
                form.LoadDraft,
                form.VaildataDraft,
                form.VaildataSave,
                form.Denominated,
                form.Currency,
                form.NCompleteTotal,
                form.Atypeid1CanSelect,
                form.AlertDay,
                form.btnImport
            };

            BatchEnabled(ctrlarr, isEnable);

            // The close button and the audit panel work the opposite way from the editable
            // controls, so they are available only while the bill is read-only.
            form.Atype.IsReadOnly = !isEnable;
            form.btnClose.IsEnabled = !isEnable;
            form.Atype.IsEnabled = isEnable;
            form.TotalInmoney.IsReadOnly = !isEnable;
            form.TotalInmoney.IsEnabled = isEnable;
            form.Grid.IsReadOnly = !isEnable;
            form.auditBill.IsVisible = !isEnable;

            // Rate visibility is refreshed only while the bill is editable.
            if (isEnable)
                RateVisible();

            // These checks run after the general toggling and override it: for a normal bill
            // (isini absent or 0) under useLanvatoType, the account and total stay disabled even
            // when editable.
            if (SysData.useLanvatoType && PageParams.GetValue<int>("isini", 0) == 0)
            {
                Form.Atype.IsEnabled = false;
                Form.TotalInmoney.IsEnabled = false;
            }

            // For an opening bill, NCompleteTotal is always locked. If expensetoar is 1 and the
            // bill is saved with a nonzero total (for example id 15 and total 200), the unit and
            // the denomination are locked too; a total of 0 leaves them as set above.
            if (SysData.useLanvatoType && PageParams.GetValue<int>("isini", 0) == 1)
            {
                Form.NCompleteTotal.IsEnabled = false;
                int billnumberid = (int)Form.BillNumberId.Value;
                // A null or non-decimal value is treated as 0, which skips the lock below.
                decimal totalamount = (Form.NCompleteTotal.Value as decimal?) ?? 0;

                if (SysData.expensetoar == 1 && billnumberid > 0 && totalamount != 0)
                {
                    Form.Btype.IsEnabled = false;
                    Form.Denominated.IsEnabled = false;
                }
            }
        }

        #region overridden methods
        protected override void InitlizeIniBill()
        {
            base.InitlizeIniBill();

            Form.Title = "期初费用单";

            Pack.lblTitle.Text = "期初费用单";

            Form.Import.IsVisible = Form.Import.IsVisible && Limit.LIMIT_INI_BILLS_IMPORT;

            Pack.NChargeOffTotal.IsReadOnly = true;

            // This assignment comes last, so on opening bills the import control ends up hidden
            // whatever the permission check above gave.
            Form.Import.IsVisible = false;

            if (SysData.useLanvatoType)
                Form.NCompleteTotal.IsEnabled = false;
        }

        protected override bool doSaveCheck(Bill data)
        {
            // The field is checked only when its text is non-empty, and the accepted range is 0 to
            // 9998: 9999 or -1 fails, 30 passes. On failure, focus moves to the field and the save
            // stops.
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(Form.AlertDay.Text) && (data.alertday >= 9999 || data.alertday < 0), "收付款期限不能大于等于9999,且不能小于0！"))
            {
                Pack.AlertDay.Focus();
                return false;
            }

            // The detail-row check runs only after the base checks pass.
            return base.doSaveCheck(data) && CheckDetailsData(data);
        }

        private bool CheckDetailsData(Bill data)
        {
            return CursorControl.CheckMoneyDetailsData(data, this.Form.Grid, Pack.BillType);
        }
        #endregion

        #region button events
        /// <summary>
        /// This wrapper and the ones below let an event reach a command only while that command's
        /// button is visible and enabled.
        /// </summary>
        public void doXxxx(object sender, EventArgs e)
        {
            if (Form.ShowHeadDetail.IsVisible && Form.ShowHeadDetail.IsEnabled)
            {
                doShowHeadDetail(sender, e);
            }
        }

        public void doModiBill1(object sender, EventArgs e)
        {
            if (Form.modifyBill.IsVisible && Form.modifyBill.IsEnabled)
                doModiBill(sender, e);
        }

        public void doRedWord1(object sender, EventArgs e)
        {
            if (Form.RedWord.IsVisible && Form.RedWord.IsEnabled)
                doRedWord(sender, e);
        }

        public void dobtnPrintRecord1(object sender, EventArgs e)
        {
            if (Form.btnPrintRecord.IsVisible && Form.btnPrintRecord.IsEnabled)
                dobtnPrintRecord(sender, e);
        }

        public void dobtnBillLog1(object sender, EventArgs e)
        {
            if (Form.btnBillLog.IsVisible && Form.btnBillLog.IsEnabled)
                dobtnBillLog(sender, e);
        }

        public void DoUpFile(object sender, EventArgs e)
        {
            // Attachments also require the bill assistant to be visible.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled || !Form.BillAssistant.IsVisible)
                return;

            // These parameters pass the read-only flag and the bill identity to the attachment
            // dialog; billindextype is fixed at 0.
            IHashObject prams = new HashObject();
            prams["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            prams["billtype"] = Form.BillType.Value;
            prams["billindextype"] = 0;
            prams["billnumberid"] = Form.BillNumberId.Value;
            prams["guid"] = Pack.BillGuid;
            

            QP_BillUpFileAction action = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));

            prams.CopyTo(action.PageParams);

            action.ExecuteModal();
            // On OK, the attachment popup is cleared; if the dialog reports a count above zero,
            // the form is marked changed and the popup is rebuilt in UpFile state.
            action.Form.Ok += (s1, e1) =>
            {
                FloatingControlImplement.ClearInCludeFilePopup(this.Form);
                IHashObject data = action.GetUpData;
                if (data.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(this.Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.UpFile);
                }
            };
        }
        #endregion

        protected override void CurrencyChangeCustom(object sender, EventArgs e)
        {
            string exchageRate = Form.ExchangeRate.Text;
            // Only opening bills recalculate the total when the currency changes; here isini is
            // compared as a string.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
            {
                SetTotalMoney();
            }
        }
        public void ImportData(object sender, EventArgs e)
        {
            //账套没有激活拦截
            UIUtils.CheckError(!Service.IfValidateAccount(), "您的账套没有被激活，不允许导入数据，请确认后重试！");
            // The activation check above runs before any import parameters are registered.
            IHashObject param = new HashObject();
            // 用户个人信息
            param.Add("UserID", UserInfo.UserID);
            // The key returned for the registered parameters identifies this import when the
            // opening-expense template is sent.
            string key = ImportOCX.ImportUtils.Add(param);
            ImportOCX.ImportUtils.SendConfigData("期初费用单导入模板.xml", key);
        }

        //选分支机构时带出科目
        public void DoBtypeChangeForAtype(object sender, EventArgs e)
        {
            // Accounts are selected from the branch only when both the branch control and its
            // value exist.
            if (Pack.Subsite != null && Pack.Subsite.Value != null)
                SelectAtypeByStype(Pack.Subsite.Value.ToString(), Pack.BillType, 1);
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            Service.getLoadedData(() => { });
            // When the screen is opened with a non-empty billcode, accounts are re-selected from
            // the current branch, as on a branch change.
            if (PageParams.Count > 0 && PageParams.ContainsKey("billcode") && !string.IsNullOrEmpty(PageParams["billcode"].ToString()))
            {
                if (Pack.Subsite != null && Pack.Subsite.Value != null)
                    SelectAtypeByStype(Pack.Subsite.Value.ToString(), Pack.BillType, 1);
            }
        }

        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            base.BindDraftBillComplete(billInfo);
            // After the base binding of a draft, the accounts for the draft's billnumberid are
            // loaded.
            GetMultAtype(billInfo.GetValue<string>("billnumberid"));
        }

        public void doImport(object sender, EventArgs e)
        {
            if (!Form.BillAssistant.IsVisible) return;

            // A clone is taken so these checks read the form's data without changing it.
            IHashObject data = Pack.Form.SaveData().Clone();

            UIUtils.CheckError(String.IsNullOrEmpty(data.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            UIUtils.CheckError(String.IsNullOrEmpty(data.GetValue<string>("rate")), "表头汇率不能为空！");

            // The key joins the user id, bill type 36 and the branch id, so imports differ per
            // user and branch.
            string key = UserInfo.UserID + "я36#" + data.GetValue<string>("stypeid");

            // 清除上次导入的历史数据
            (Service as MoneyBillServiceProxy).DeleteImportInfo(UserInfo.UserID, "36");

            IHashObject param = new HashObject();
            // 用户个人信息
            param.Add(ConfigKeyData.UserID, key);
            param.Add("UserID", UserInfo.UserID);

            param.Add("billtype", "36");
            param.Add("stypeid", Form.Subsite.Value);
            param.Add("btypeid", Form.Btype.Value);
            param.Add("denominated", Form.Denominated.Value);
            param.Add("operator", UserInfo.UserID);

            // 写入用户个人授权信息
            string billno = ImportUtils.Add(param);

            // 通知客户端可以进行下一步操作 程序启动
            ImportUtils.SendConfigData("费用单模板.xml", billno);

            // 取得导入的数据
            IList objectsList = (Service as MoneyBillServiceProxy).ShowImportMoneyInfo(param);
            // Each imported row is recalculated with CalcNTotalSPChange and appended after the
            // existing rows, and then the grid is rebound. For example, 3 existing rows plus 2
            // imported rows gives 5.
            if (objectsList.Count > 0)
            {
                IList objectsTemp = Form.Grid.SaveData();
                for (int i = 0, count = objectsList.Count; i < count; i++)
                {
                    bool isLegitimate = false;

                    IHashObject billItem = (IHashObject)objectsList[i];
                    this.GridCalcRunner.CalcNTotalSPChange(billItem);

                    objectsTemp.Add(billItem);
                }

                Form.Grid.DataSource = objectsTemp;

                (Service as MoneyBillServiceProxy).DeleteImportInfo(UserInfo.UserID, "11");
            }
        }
        #region Constructors
        public ExpenseBillAction(ExpenseBillForm form)
            : base(form)
        {
        }

        public ExpenseBillAction()
        {
        }

        /// <summary>
        /// The form layout comes from the Vch/ExpenseBill.gaml definition.
        /// </summary>
        protected override ExpenseBillForm CreateForm()
        {
            return GamlReader.LoadForm<ExpenseBillForm>("Vch/ExpenseBill.gaml");
        }
        #endregion
    }
}
