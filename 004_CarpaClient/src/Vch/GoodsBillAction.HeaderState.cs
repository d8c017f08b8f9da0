/*
 * Handles header-level state for goods bills. Small lookups make a new BillPublicServiceProxy per
 * call and return its result directly, while the two product queries go through the typed Service
 * and deliver their lists through a callback. The private handlers respond to bill type and bill
 * date changes, continuous print steps, and loaded account or brand lists. ContinuousPrintChange
 * saves each bill's form data into PrintData under the current ServerContext id, then rebuilds
 * PageParams from the remaining ids and refreshes the form. InitAtypeState decides whether the
 * account field shows one account or the multi-account marker, and whether the account and
 * received-total fields can be edited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CarpaClient;
using CarpaClient.Auditing;
using CarpaClient.Utils;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common.Proxy;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 商品单据
    /// </summary>
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        /// <summary>
        /// 获取称重量计算器放大参数值
        /// </summary>
        public IHashObject GetWeighBeamSource()
        {
            // No proxy instance is kept between calls, so each lookup here and below builds its
            // own BillPublicServiceProxy and blocks until it returns.
            return new BillPublicServiceProxy().GetWeighBeamSource();
        }

        /// <summary>
        /// 获取业务员里面数据新增或修改时返回的数据
        /// </summary>
        public IHashObject GetEmployeeInfo(string btypeId,string UserId)
        {
            return new BillPublicServiceProxy().GetEmployeeInfo(btypeId, UserId);
        }

        /// <summary>
        /// 判断业务员是否停用
        /// </summary>
        public bool IsEmployeeDisable(string btypeId)
        {
            return new BillPublicServiceProxy().IsEmployeeDisable(btypeId);
        }

        /// <summary>
        /// 人员类别为停用添加限制
        /// </summary>
        public bool IsDepartmentDisable(string dtypeId)
        {
            return new BillPublicServiceProxy().IsDepartmentDisable(dtypeId);
        }

        public bool IsEmployeeOper(string dtypeId, string UserId)
        {
            return new BillPublicServiceProxy().IsEmployeeOper(dtypeId, UserId);
        }

        /// <summary>
        /// 协同商品单据浏览界面 根据单据编号获取单据数据
        /// </summary>
        /// <param name="billnumberid">BILLNUMBERID</param>
        public IHashObject GetBillIndexInfo(string billnumberid)
        {
            return new BillPublicServiceProxy().GetBillIndexInfo(billnumberid);
        }

        /// <summary>
        /// 根据基本信息 查询商品库存状态等信息
        /// </summary>
        /// <param name="onSuccess">服务器响应成功所激发的事件</param>
        public void QueryPtypeEntryCodeAndPtypeExt(HashObject info, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // The result is not returned: this method returns at once and the list arrives later
            // through onSuccess.
            Service.QueryPtypeEntryCodeAndPtypeExt(info, onSuccess);
        }

        /// <summary>
        /// 根据查询条件来查询商品及其他相关信息
        /// </summary>
        public void QueryPtypeBaseInfoByAllData(HashObject info, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Service.QueryPtypeBaseInfoByAllData(info, onSuccess);
        }

        /// <summary>
        /// 控制连续打印
        /// </summary>
        private void ContinuousPrintChange()
        {
            // isEnd becomes true once the id chain is used up, so later calls do nothing until
            // something resets it.
            if (isEnd)
            {
                return;
            }
            // A bill id already in PrintData returns early without advancing, so a repeated call
            // for the same bill does not refresh the form again.
            if (!PrintData.ContainsKey(ServerContext["id"].ToString()))
            {
                var form = Form;
                var mForm = form.SaveData();
                ////--------设计原想是为了s连续打印时打印权限判断的问题
                var action = ((Button)pack.btnPrint).Action ?? (new ReportAction() as IPageAction);
                var printAction = action as ReportAction;
                // Print and export permissions are stored in each saved form so they stay with
                // that bill's data.
                mForm["AllowPrint"] = printAction.AllowPrint;
                mForm["AllowExport"] = printAction.AllowExport;
                PrintData.Add(ServerContext["id"].ToString(), mForm);
            }
            else
            {
                return;
            }
            // With no "ids" variable the current bill is the last one: Finish is raised and the
            // collected PrintData is cleared.
            if (!ServerContext.VariableExists("ids"))
            {
                isEnd = true;
                if (Finish != null)
                {
                    Finish(this, new EventArgs());
                }
                if (PrintData.Count > 0)
                {
                    PrintData.Clear();
                }
                return;
            }
            // Example: ids "12,15,,18" gives BillnumberId "12" and tmpIDs "15,18,"; the empty
            // entry is skipped and a trailing comma is kept.
            var ids = ((string)ServerContext["ids"]);
            var idsLst = ids.Split(',');
            IHashObject packs = new HashObject();
            packs["BillnumberId"] = idsLst[0];
            string tmpIDs = string.Empty;
            for (int i = 1; i < idsLst.Length; i++)
            {
                if (idsLst[i] == string.Empty)
                {
                    continue;
                }
                tmpIDs = tmpIDs + idsLst[i] + ",";
            }
            // When only one id was in the list, tmpIDs stays empty and packs gets no "ids" key.
            if (tmpIDs.Trim().Length > 0)
            {
                packs.Add("ids", tmpIDs);
            }
            // OnBillTypeChanged checks this flag and skips reloading custom data while continuous
            // printing.
            packs["isContinuousPrint"] = 1;
            // PageParams is replaced completely, so any earlier parameters are dropped before
            // Form.Refresh reloads the bill.
            this.PageParams = packs;
            Form.Refresh();
        }

        private void OnBillTypeChanged(object sender, EventArgs e)
        {
            // The first non-null grid is used, checked in this order: Grid, GridOut, GridIn, then
            // GridFy, falling back to GridRI.
            var grid = Pack.Grid;
            if (grid == null) grid = Pack.GridOut;
            if (grid == null) grid = Pack.GridIn;
            if (grid == null) grid = (Pack.GridFy == null) ? Pack.GridRI : Pack.GridFy;
            if (grid != null)
            {
                //行删除时触发
                grid.RowDeleted += Grid_RowDeleted;
            }
            //修改慢速单据 界面编辑状态设置
            if (this.PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                // An isallchange value of 1 marks an edit of an already posted bill, and the same
                // test also controls the cost recalculation below.
                ControlUIWhenModifyPostedBill();
            }
            //判断是否计算商品处理费的情况，属于修改已有单据的情况，所以进行计算操作．
            if (Pack.costSaleCheck != null && Pack.costSaleCheck.IsChecked && this.PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                // Raising the change on the checked box reruns the cost calculation for the loaded
                // rows.
                Pack.costSaleCheck.RaiseChange();
            }
            // Custom data loads for existing bills (id above 0), and for new bills only when they
            // are purchase receipts or stocktakes.
            int id = Convert.ToInt32(Pack.BillNumberId.Value);
            if (id > 0 || (id <= 0 && (Pack.BillType == CarpaServer.Common.Proxy.BillType.采购入库
                                            || Pack.BillType == CarpaServer.Common.Proxy.BillType.盘点单)))
            {
                string btypeid = Pack.Btype != null && Pack.Btype.Value != null
                                ? Pack.Btype.Value.ToString()
                                : string.Empty;
                string denominated = Pack.Denominated != null && Pack.Denominated.Value != null
                                ? Pack.Denominated.Value.ToString()
                                : string.Empty;
                // Unlike the other header values, subsite falls back to a fixed code rather than
                // an empty string.
                string subsite = Pack.Subsite != null && Pack.Subsite.Value != null
                                ? Pack.Subsite.Value.ToString()
                                : "00001";
                string employee = Pack.Employee != null && Pack.Employee.Value != null
                                ? Pack.Employee.Value.ToString()
                                : string.Empty;
                //生产订单生产部门的控制可能定义自己的部门控件
                string department = Pack.Department != null && Pack.Department.Value != null
                                ? Pack.Department.Value.ToString()
                                : string.Empty;
                string stockid = Pack.stockEdit != null && Pack.stockEdit.Value != null ? Pack.stockEdit.Value.ToString() : string.Empty;
                // The outbound stock control is used only when the main stock control is missing
                // or has no value.
                if (string.IsNullOrEmpty(stockid))
                {
                    stockid = Pack.stockOutEdit != null && Pack.stockOutEdit.Value != null ? Pack.stockOutEdit.Value.ToString() : string.Empty;
                }
                //连续打印，不需要在重新获取自定义数据
                if (!this.PageParams.ContainsKey("isContinuousPrint") && CustomUtil != null)
                {
                    // Runs only when CustomUtil exists and the page is not part of a continuous
                    // print run.
                    CustomUtil.LoadCustomData(Pack.BillType, id, subsite, btypeid, denominated, employee, department, stockid);
                }
            }
        }

        /// <summary>
        /// 处理单据日期
        /// </summary>
        private void FixBillDate(object sender, EventArgs e)
        {
            // The sender must be a DateEdit, and its value is passed as a string to fetch a bill
            // code for the new date.
            ButtonClickRunner.doChangeBillDateGetNewBillCode(Convert.ToString(((DateEdit)sender).Value));
        }

        /// <summary>
        /// 当新增单据时,控制打印次数控件生成并弹出窗口
        /// </summary>
        private void ControlPirntCountWhenCreateBill(int printCount)
        {
            ClientBillUtils.CreatePrintCountControl(pack, printCount);
        }

        /// <summary>
        /// 修改已有的慢速单据，显示控制的界面UI
        /// </summary>
        private void ControlUIWhenModifyPostedBill()
        {
            CostomFieldUtils.UpdataDisplayData(Form);
        }

        /// <summary>
        /// 获取新单据
        /// </summary>
        private void BillObjectRefresh(bool result)
        {
            // A new bill code is fetched only when result is true and refreshing was not
            // suppressed.
            if (result)
            {
                if (Pack.NoReFreshBillCode == false)
                {
                    ButtonClickRunner.doGetNewBillCode(this.Pack.Subsite.Value.ToString());
                }
            }
            // The suppression flag is reset every time, so NoReFreshBillCode skips only one
            // refresh.
            this.Pack.NoReFreshBillCode = false;
        }

        /// <summary>
        /// 修改可录入账户的账户信息
        /// </summary>
        private void InitAtypeState(IList atypeInfo)
        {
            // MultAtype always receives the full list, including an empty one.
            if (this.Pack.MultAtype != null) this.Pack.MultAtype.Value = atypeInfo;
            // More than one account shows the marker text with value -99999 and locks the account
            // and total fields.
            if (atypeInfo.Count > 1 && this.Pack.Atype != null)
            {
                Pack.Form.DataController.SetValue(Pack.Atype.DisplayField, "【多账户】");
                Pack.Atype.Value = -99999;
                Pack.Atype.IsReadOnly = true;
                if (Pack.TotalInmoney != null) Pack.TotalInmoney.IsEnabled = false;
            }
            // With exactly one account, its name and id are shown directly; Atype is not
            // null-checked on this path.
            if (atypeInfo.Count == 1)
            {
                var atypeRow = atypeInfo[0] as IHashObject;
                Pack.Form.DataController.SetValue(Pack.Atype.DisplayField, atypeRow.GetValue<string>("afullname"));
                Pack.Atype.Value = atypeRow.GetValue<string>("atypeid");
            }
            // The loop sums ntotalmoney over all rows, so amounts of 100 and 50.5 give 150.5, and
            // it notes any row with a nonzero paytype.
            decimal decSumMoney = 0;//账户金额之和
            bool isInmainSumAccountNotDefault = false;//主单账户金额之和是否关联多账户
            foreach (IHashObject atypeRow in atypeInfo)
            {
                decSumMoney += atypeRow.GetValue<decimal>("ntotalmoney", 0);
                if (atypeRow.GetValue<int>("paytype", 0) != 0)
                {
                    isInmainSumAccountNotDefault = true;
                }
            }
            // RaiseChange is needed so that controls bound to TotalInmoney react to the new sum.
            if (Pack.Form.FindControl("TotalInmoney") != null)
            {
                (Pack.Form.FindControl("TotalInmoney") as NumberEdit).Value = decSumMoney;
                (Pack.Form.FindControl("TotalInmoney") as NumberEdit).RaiseChange();
            }
            // An empty list skips the editability rules, and only the VIP check at the end runs.
            if (atypeInfo.Count > 0)
            {
                // A nonzero paytype on any row locks the account and total fields.
                if (isInmainSumAccountNotDefault)
                {
                    Pack.Atype.IsReadOnly = true;
                    if (Pack.TotalInmoney != null) Pack.TotalInmoney.IsEnabled = false;
                }
                #region 控制多账户时，账户和实收款金额是否可录入
                ///客户账户取客户账户信息中；供应商账户去供应商账户信息中；其它单据取多账户信息中的账户ID
                bool isAppointedAtype = true;
                /// 当是供应商账户或者客户账户，判断多账户明细中的账户类别ID是否相同；
                /// 如果都一样，并且是客户账户或者供应商账户，则账户字段显示账户的全名称；
                /// 账户是否可编辑，取决于账户的可录入金额类型（初始金额类型）：只有账户里面定义可录入金额类型可录入才可录入；
                /// 如果没有单据是使用款账户可录入，1326，暂时取消该功能；
                /// 账户账户字段读取账户类型定义里的账户。
                bool isInmainSumAccountDefault = (atypeInfo[0] as IHashObject).GetValue<string>("paytype", "0") == "1"
                    || (atypeInfo[0] as IHashObject).GetValue<string>("paytype", "0") == "2";//默认值
                // The first row's nid and usercode are the reference that every later row is
                // compared with.
                string firstAtypeTypeId = (atypeInfo[0] as IHashObject).GetValue<string>("nid", string.Empty);
                string firstAtypeUsercode = (atypeInfo[0] as IHashObject).GetValue<string>("usercode", string.Empty);
                // With a single row this loop does not run, so isAppointedAtype stays true.
                for (int i = 1; i < atypeInfo.Count; i++)//从第二个开始取数据
                {
                    string otherAtypeTypeId = ((atypeInfo[i] as IHashObject).GetValue<string>("nid", string.Empty));
                    if (otherAtypeTypeId != firstAtypeTypeId
                        || firstAtypeUsercode=="2191")//控制代金券账户不能录入金额
                    {
                        // The usercode test reads the first row, so once the loop runs it clears
                        // the flag on the first pass.
                        isAppointedAtype = false;
                    }
                    // Any later row with a paytype other than "0" marks the totals as bound to
                    // account settings.
                    string payType = (atypeInfo[i] as IHashObject).GetValue<string>("paytype", "0");//只要某条明细账户账户金额不等于总账户，则isInmainSumAccountDefaultValue＝false；
                    if (payType != "0")
                    {
                        isInmainSumAccountDefault = true;
                    }
                    // The loop stops early once both flags are settled, because neither flag can
                    // change back.
                    if (isAppointedAtype == false && isInmainSumAccountDefault == true)
                    {
                        break;
                    }
                }
                // All rows share one account type, so the first row's account is shown instead of
                // the marker.
                if (isAppointedAtype)
                {
                    Pack.Form.DataController.SetValue(Pack.Atype.DisplayField, (atypeInfo[0] as IHashObject).GetValue<string>("afullname"));
                    Pack.Atype.Value = (atypeInfo[0] as IHashObject).GetValue<string>("atypeid");
                    // Usercode 2191 on the first row, or BillUseLanvatoType, keeps the field
                    // locked whatever the other flags are.
                    if ((atypeInfo[0] as IHashObject).GetValue<string>("usercode") == "2191"
                        || this.Pack.BillUseLanvatoType())
                    {
                        Pack.Atype.IsReadOnly = true;
                        if (Pack.TotalInmoney != null) Pack.TotalInmoney.IsEnabled = false;
                    }
                    else if (!isInmainSumAccountDefault
                            && (Pack.hdnGridReadOnly.Value).ToString() != "1"
                            && !Pack.IsModifyPosBill())
                    {
                        //如果全部账户指定了账户信息（不是【多账户】）并且全部账户金额合按账户类型定义剩余金额可录入 
                        //并且账户指定字段可修改，则设置成可编辑状态

                        //当单据类型为POS销售，且收款账户为『库存现金】时，账户字段不可编辑！
                        if (((this.Pack.BillType == BillType.销售单 || this.Pack.BillType == BillType.销售退货
                                  || this.Pack.BillType == BillType.POS零售)
                                  && (this.Pack.Atype.Value != null && this.Pack.Atype.Value.ToString() == "34"))
                                  && this.Pack.IsPosBill())
                        {
                            // A sales, sales return or POS retail bill that is a POS bill and has
                            // account value 34 stays locked.
                            Pack.Atype.IsReadOnly = true;
                            if (Pack.TotalInmoney != null) Pack.TotalInmoney.IsEnabled = false;
                        }
                        else
                        {
                            // Fields become editable only when paytype did not bind the totals,
                            // the grid is not marked read-only ("1"), and this is not a POS bill
                            // edit.
                            Pack.Atype.IsReadOnly = false;
                            if (Pack.TotalInmoney != null) Pack.TotalInmoney.IsEnabled = true;
                        }
                    }
                }
                else
                {
                    // Rows with different account types fall back to the same locked marker state
                    // as the multi-row branch above.
                    Pack.Form.DataController.SetValue(Pack.Atype.DisplayField, "【多账户】");
                    Pack.Atype.Value = -99999;
                    Pack.Atype.IsReadOnly = true;
                    if (Pack.TotalInmoney != null) Pack.TotalInmoney.IsEnabled = false;
                }
                #endregion
            }
            // Runs for every list, including an empty one.
            SetCidIsEnabledByVip(atypeInfo);
        }

        /// <summary>
        /// 修改可录入商品的品牌信息
        /// </summary>
        private void InitBrandState(IList brandInfo)
        {
            // A null or empty list leaves MultBrand unchanged, and MultBrand itself is not
            // null-checked.
            if (brandInfo != null && brandInfo.Count > 0)
            {
                Pack.MultBrand.Value = brandInfo;
            }
        }

        /// <summary>
        /// 按比率及计算方式计算核销合计.
        /// </summary>
        private void GetJpropRetailPrice(IHashObject rowdata)
        {
            // Example: with NChargeOffTotal 200 and rate 0.5, basistype 0 gives 100 and basistype
            // 1 gives 400, both passed through ToTotal.
            decimal Total = System.Convert.ToDecimal(pack.NChargeOffTotal.Value);

            decimal rate = System.Convert.ToDecimal(rowdata["rate"]);
            int basistype = System.Convert.ToInt16(rowdata["basistype"]);

            if (basistype == 0)
            {
                pack.ChargeOffTotal.Value = (Total * rate).ToTotal();
            }
            // Any basistype other than 0 or 1 leaves ChargeOffTotal unchanged.
            if (basistype == 1)
            {
                pack.ChargeOffTotal.Value = (Total / rate).ToTotal();
            }

        }
    }
}
