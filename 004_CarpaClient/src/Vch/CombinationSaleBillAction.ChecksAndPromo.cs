/*
 * Validates a combination-goods sales bill before saving, gathers promotion inputs, restores the
 * pre-promotion bill and opens express-slip printing. The form has an upper grid of combination
 * items (GridCombination) and a lower grid of detail goods (Grid). On save, doVaildata runs
 * CombinationPtypeSaveCheck first, and only then does the base validation run, which reaches
 * doSaveCheck and its chain of base, head and detail checks. For promotions, SaveBeforePromoteData
 * sends a snapshot of the bill tagged with BeforePromoBillnumberId, and PromoRollBack later loads
 * it back by that id through an asynchronous callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.PromoForBill;
using CarpaClient.Vch;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 组合品销售开单
    /// </summary>
    public partial class CombinationSaleBillAction : GoodsBillAction<CombinationSaleBillForm, CombinationSaleBillServiceProxy>, IPromoBill
    {
        /// <summary>
        /// Head checks run in a fixed order and stop at the first failure, focusing the offending
        /// control. A field is only required when its control exists on the pack, and the
        /// empty-goods check is skipped when details is null rather than empty.
        /// </summary>
        private bool CheckHead(Bill data, GoodsBillUI pack)
        {
            if (!CursorControl.doSaveCheckOld(data, pack)) return false;            
            else if (UIUtils.CheckAlert(pack.Denominated != null && string.IsNullOrEmpty(data.btypeid), "结算单位不能为空！"))
            {
                pack.Denominated.Focus();
                return false;
            }
            else if (UIUtils.CheckAlert(pack.Btype != null && string.IsNullOrEmpty(data.dealbtypeid), "往来单位不能为空！"))
            {
                pack.Btype.Focus();
                return false;
            }
            else if (UIUtils.CheckAlert(pack.stockEdit != null && string.IsNullOrEmpty(data.ktypeid), "仓库不能为空！"))
            {
                pack.stockEdit.Focus();
                return false;
            }
            else if (UIUtils.CheckAlert(data.details != null && data.details.Count == 0, "没有填写商品！"))
            {
                pack.Grid.Focus();
                pack.Grid.SelectedRowIndex = 0;
                pack.Grid.FocusSelectedRowColumn("usercode");
                return false;
            }
            else return true;
        }

        /// <summary>
        /// 序列号校验
        /// </summary>
        /// <param name="data">入参</param>
        /// <returns>结果</returns>
        private bool CheckSerial(IHashObject data)
        {
            // With serial management off in user config, or the server context flag IfUseSerial
            // false, the check returns false and no row is examined.
            if (!UserConfig.mngSerial)
            {
                return false;
            }
            bool serialUseSet = (bool)ServerContext["IfUseSerial"];
            if (!serialUseSet)
            {
                return false;
            }
            IList TbSaleDetail = data["details"] as IList;

            int iSerialNum; //序列号的个数
            decimal iQty; //数量
            int i = -1;
            // i mirrors the row position so the alert and the focus can name the row: i is
            // 0-based, and the message shows i + 1.
            foreach (IHashObject row in TbSaleDetail)
            {
                i++;
                if (row.GetValue<int>("ifserial", 0) == 1)
                {
                    iQty = row.GetValue<decimal>("qty");
                    // The serial count is the number of pieces after splitting the serial text on
                    // its separator character: three serials joined by two separators give 3. A
                    // missing key or empty text counts as 0.
                    iSerialNum = row.ContainsKey("serial") && !string.IsNullOrEmpty(Convert.ToString(row["serial"])) ? Convert.ToString(row["serial"]).Split('я').Length : 0;
                    // qty is decimal and is compared with an int count, so a qty of 2.5 can never
                    // match and always raises the alert. The result on a mismatch is the negation
                    // of what FocusColumn returns; false means every serialised row matched.
                    if (UIUtils.CheckAlert(UserConfig.mngSerial && iQty != iSerialNum, string.Format("第{0}行商品的序列号必须和数量相等！", (i + 1))))
                    {
                        return !CursorControl.FocusColumn(Form.Grid, "serialsel", i);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike the other checks, true here means a problem: the first detail row without a
        /// warehouse raises the alert, and the method returns true at once without looking at later
        /// rows.
        /// </summary>
        public virtual bool CheckStock(IHashObject data)
        {
            IList TbSaleDetail = data["details"] as IList;
            IHashObject row;
            int i = -1;
            string ktypeid;//仓库
            foreach (IHashObject o in TbSaleDetail)
            {
                row = o;
                i++;
                ktypeid = row.GetValue<string>("ktypeid");//仓库
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(ktypeid), string.Format("第{0}行商品的仓库必须填写！", (i + 1))))
                {
                    return true;
                }
            }
            return false;
        }

        #region 促销活动相关
        /// <summary>
        /// 促销校验入参
        /// </summary>
        /// <returns></returns>
        public IHashObject PromoInParams()
        {
            // Builds the parameter set a promotion lookup is keyed on, read straight from the
            // form's current head controls.
            IHashObject parms = new HashObject();
            parms["ktypeid"] = Form.Stock.Value;//仓库
            // An empty card number sends an empty vipid; otherwise the id is taken from the card
            // control's Tag, not its Value.
            parms["vipid"] = (Form.VipCardNo.Value == null || string.IsNullOrEmpty(Form.VipCardNo.Value.ToString())) ? "" : Form.VipCardNo.Tag;//会员id
            parms["stypeid"] = Form.Subsite.Value;//配送门店
            // ptypeid is the comma-joined list of the upper grid's typeid values, not the lower
            // grid's goods.
            parms["ptypeid"] = GetDetailsPtypeID();//商品id 15.7.11改为配置套id
            parms["dealbtypeid"] = Form.Btype.Value;//往来单位
            parms["btypeid"] = Form.Denominated.Value;//结算单位
            parms["etypeid"] = Form.Employee.Value;//经手人
            return parms;
        }

        /// <summary>
        /// 获得组合品配置套编码
        /// </summary>
        /// <returns></returns>
        private string GetDetailsPtypeID()
        {
            // Joins typeid values with commas and no trailing comma: rows "a" and "b" give "a,b",
            // and an empty upper grid gives an empty string.
            string ptypeidLst = string.Empty;
            string detailBtypeid = string.Empty;
            IList TbSaleDetail = Form.GridCombination.SaveData();
            foreach (IHashObject row in TbSaleDetail)
            {
                //明细商品id
                detailBtypeid = row.GetValue<string>("typeid");
                ptypeidLst = (string.IsNullOrEmpty(ptypeidLst) ? detailBtypeid : (ptypeidLst + "," + detailBtypeid));
            }
            return ptypeidLst;
        }

        public void SaveBeforePromoteData(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // The form data is cloned before the id is added, so the extra key does not go into
            // the form's own data object.
            IHashObject data = Form.SaveData(false, true).Clone(true);
            data["beforepromobillnumberid"] = Form.BeforePromoBillnumberId.Value;

            Service.SaveBeforePromoteData(data, onSuccess);
        }

        public void PromoRollBack()
        {
            // Convert.ToInt32 turns a null value into 0, so a bill with no stored snapshot id asks
            // the service for id 0.
            int promoBillnumberId = Convert.ToInt32(Form.BeforePromoBillnumberId.Value);
            IList OldLst = Form.Grid.SaveData();
            string OriginalBtypeid = (Form.Btype.Value == null) ? "" : Convert.ToString(Form.Btype.Value);
            // Only the snapshot id and the current dealing-unit id are sent; the reply is handled
            // later in PromoRoolBackSrIndexChangedNew.
            Service.LoadBeforePromoteData(promoBillnumberId, OriginalBtypeid, this.PromoRoolBackSrIndexChangedNew);
        }

        /// <summary>
        /// (written after SaleBillAction.PromoRollBack's reply) The bill as saved before the
        /// promotion comes back into the form, both grids included; quantities drop the gifts
        /// again. No saved data leaves the bill unchanged.
        /// </summary>
        private void PromoRoolBackSrIndexChangedNew(IHashObject objs)
        {
            if (objs == null) return;
            // The three named keys, details, detailscombination and PO, are passed to UpdateUI
            // together with the reply and its depend values.
            Pack.UpdateUI(objs, UIUtils.GetDependValues(objs), new List<string> { "details", "detailscombination", "PO" });
            // After the reload, each lower-grid row's qty is overwritten with its NoGiftqty value.
            foreach (IHashObject o in Form.Grid.Data)
                o["qty"] = o.GetValue("NoGiftqty");
        }

        private bool IsPromoBill()
        {
            // A bill counts as a promotion bill only when PromoRuleId holds a value whose text is
            // neither empty nor "0".
            if (Form.PromoRuleId.Value == null) { return false; }
            if (string.IsNullOrEmpty(Form.PromoRuleId.Value.ToString())) { return false; }
            if (Form.PromoRuleId.Value.ToString() == "0") { return false; }
            return true;
        }        

        /// <summary>
        /// 保存时校验组合品组成属性数据
        /// 保存时需校验上表体数据与下表体数据是否一致
        /// 及上表体总金额与下表体总金额是否一致
        /// </summary>
        /// <returns></returns>
        private bool CombinationPtypeSaveCheck()
        {
            // i counts rows from 1 for the messages; focusing uses i - 1 because the grid's row
            // index starts at 0.
            int i = 0;
            IList combinationTbSale = Form.GridCombination.SaveData();

            foreach (object rowCS in combinationTbSale)
            {
                IHashObject rowC = rowCS as IHashObject;

                i++;

                #region 参数校验

                // Only rows that carry a customitemid need a free item: the key itemid must exist,
                // and its text must not be empty.
                if (!string.IsNullOrEmpty(rowC.GetValue<string>("customitemid", string.Empty)))
                {
                    if (UIUtils.CheckAlert(!rowC.ContainsKey("itemid"), string.Format("单据上表体第{0}行自由项数据不能为空！", i)))
                    {
                        CursorControl.FocusColumn(this.Form.GridCombination, "itemid", i - 1);
                        // The form is re-enabled on these two failures only; the other failures
                        // below leave IsEnabled as it is.
                        Pack.Form.IsEnabled = true;
                        return false;
                    }

                    //有自定义项时ItemId键存在，判断值是否为空
                    if (UIUtils.CheckAlert(string.IsNullOrEmpty(rowC.GetValue<string>("itemid", "")), string.Format("单据上表体第{0}行自由项数据不能为空！", i)))
                    {
                        CursorControl.FocusColumn(this.Form.GridCombination, "itemid", i - 1);
                        Pack.Form.IsEnabled = true;
                        return false;
                    }
                }

                // A null or zero qty is reported as missing. The negative-qty message is passed
                // with i as a separate argument to CheckAlert, not formatted here.
                if (UIUtils.CheckAlert((rowC.GetValue<decimal?>("qty", null) == 0 || rowC.GetValue<decimal?>("qty", null) == null), string.Format("上表体第{0}行商品未填写数量，请确认后重试！", (i))))
                {
                    ((Galbenia.Windows.Controls.DataGrid)Form.GridCombination).FindColumn("qty").Focus();
                    return false;
                }
                else if (UIUtils.CheckAlert((rowC.GetValue<decimal>("qty", 0) < 0), "上表体第{0}行商品数量小于0，请确认后重试！", i))
                {
                    ((Galbenia.Windows.Controls.DataGrid)Form.GridCombination).FindColumn("qty").Focus();
                    return false;
                }

                if (((int)rowC.GetValue<int>("iscombinationproduct")).Equals(1))//组合品类型商品
                {
                    // For each combination-type row this asks the server, inside the loop, about
                    // the template's state; a stopped, unchecked or deleted template rejects the
                    // row, in that order.
                    IHashObject ptypeInfo = this.Service.CheckCombinationPtypeValid(rowC.GetValue<string>("typeid"));
                    if (((int)ptypeInfo.GetValue<int>("isstop", 0)).Equals(1))
                    {
                        UIUtils.CheckAlert(true, string.Format("上表体第{0}行组合品模板被停用，请确认后重试！", i));
                        ((Galbenia.Windows.Controls.DataGrid)Form.GridCombination).FindColumn("usercode").Focus();
                        return false;
                    }
                    if (((int)ptypeInfo.GetValue<int>("ischeck", 0)).Equals(0))
                    {
                        UIUtils.CheckAlert(true, string.Format("上表体第{0}行组合品模板未审核，请确认后重试！", i));
                        ((Galbenia.Windows.Controls.DataGrid)Form.GridCombination).FindColumn("usercode").Focus();
                        return false;
                    }
                    if (((int)ptypeInfo.GetValue<int>("deleted", 0)).Equals(1))
                    {
                        UIUtils.CheckAlert(true, string.Format("上表体第{0}行商品被停用，请确认后重试！", i));
                        ((Galbenia.Windows.Controls.DataGrid)Form.GridCombination).FindColumn("usercode").Focus();
                        return false;
                    }
                }

                // These checks sit after the combination lookup, so a combination row is sent to
                // the server before its empty typeid is reported.
                if (string.IsNullOrEmpty(rowC.GetValue<string>("typeid", string.Empty)))
                {
                    UIUtils.CheckAlert(true, string.Format("上表体第{0}行未选择商品！", i));
                    ((Galbenia.Windows.Controls.DataGrid)Form.GridCombination).FindColumn("usercode").Focus();
                    return false;
                }

                if (rowC.GetValue<decimal?>("mqty", null) == null)
                {
                    UIUtils.CheckAlert(true, string.Format("上表体第{0}行未输入商品销售数量！", i));
                    ((Galbenia.Windows.Controls.DataGrid)Form.GridCombination).FindColumn("mqty").Focus();
                    return false;
                }

                if (rowC.GetValue<decimal?>("curmsaleprice", null) == null)
                {
                    UIUtils.CheckAlert(true, string.Format("上表体第{0}行未输入商品销售单价！", i));
                    ((Galbenia.Windows.Controls.DataGrid)Form.GridCombination).FindColumn("curmsaleprice").Focus();
                    return false;
                }

                #endregion
            }

            // The grid column summaries are nullable. Two null sums count as equal, but a null sum
            // and a 0 sum do not, and either case with a real difference blocks the save.
            decimal? combinationNtaxtotalSummaryValue = new Decimal?(0);
            decimal? mainNtaxtotalSummaryValue = new Decimal?(0);

            combinationNtaxtotalSummaryValue = ((Galbenia.Windows.Controls.DataGrid)Form.GridCombination).FindColumn("ntaxtotal").SummaryValue;
            mainNtaxtotalSummaryValue = (Form.Grid).FindColumn("ntaxtotal").SummaryValue;

            if (combinationNtaxtotalSummaryValue != mainNtaxtotalSummaryValue)
            {
                UIUtils.CheckAlert(true, "上下表体金额合计存在差异，请确认后重试！");
                return false;
            }

            IList mainTbSale = Form.Grid.SaveData();

            // An empty upper grid passes the row loop without any alert, so this emptiness check
            // comes only after the totals comparison.
            if (combinationTbSale == null || combinationTbSale.Count <= 0)
            {
                UIUtils.CheckAlert(true, "上表体没有任何数据，请确认！");
                return false;
            }
            else if (mainTbSale == null || mainTbSale.Count <= 0)
            {
                UIUtils.CheckAlert(true, "下表体没有任何数据，请确认！");
                return false;
            }
            else
            {
                string ptypeLst = string.Empty;
                // Every lower-grid row must share a pindexid with some upper-grid row. A lower row
                // whose pindexid is null never matches. For example, lower rows X (1) and Y (5)
                // against upper row 1 list only Y's fullname in the message.
                foreach (IHashObject rowdt in mainTbSale)
                {
                    bool exsit = false;
                    foreach (object combinationRow in combinationTbSale)
                    {
                        IHashObject cr = combinationRow as IHashObject;
                        if (rowdt.GetValue<string>("pindexid") != null)
                        {
                            if (rowdt.GetValue<string>("pindexid", string.Empty).Equals(cr.GetValue<string>("pindexid")))
                            {
                                exsit = true;
                                break;
                            }
                        }
                    }
                    if (!exsit)
                    {
                        ptypeLst += rowdt.GetValue<string>("fullname") + ",";
                    }
                }
                if (!string.IsNullOrEmpty(ptypeLst))
                {
                    UIUtils.CheckAlert(true, "商品【" + ptypeLst.TrimEnd(',') + "】在上表体中不存在，请确认后重试！");
                    return false;
                }
                return true;
            }
        }
        #endregion

        public override void doVaildata(object sender, EventArgs e)
        {
            // The upper/lower grid check runs before either button type is handled, so a failure
            // stops both saving and the other path.
            if (!CombinationPtypeSaveCheck()) return; //上下表体校验
            // The clicked button's Tag chooses the path: 0 goes straight to the base validation,
            // and any other value first checks the order bills linked to the rows.
            int type = Convert.ToInt32(((Button)sender).Tag);
            if (type == 0) //类型为0时才执行保存数据
            {
                base.doVaildata(sender, e);
            }
            else//红冲时校验是否存在门店订货单
            {
                IList TbSaleDetail = Form.Grid.SaveData();
                // An empty lower grid returns silently, without an alert and without calling the
                // base validation.
                if ((TbSaleDetail == null) || (TbSaleDetail.Count == 0)) return;
                string ombillidLst = "";
                foreach (IHashObject row in TbSaleDetail)
                {
                    string ombillid = row.GetValue<string>("ombillid", "");
                    // Only ombillid values that parse to a number above 0 are collected, each
                    // followed by a comma; the trailing comma is trimmed before the service call.
                    if (!string.IsNullOrEmpty(ombillid) && (int.Parse(ombillid) > 0)) ombillidLst = ombillidLst + ombillid + ",";
                }
                string msg = string.Empty;
                if (!string.IsNullOrEmpty(ombillidLst))
                {
                    msg = this.Service.GetOMPromptByOMBillid(ombillidLst.TrimEnd(','), "11");
                }
                // With no prompt text the base validation runs directly; otherwise it runs only if
                // the user confirms the message.
                if (string.IsNullOrEmpty(msg)) base.doVaildata(sender, e);
                else
                    MessageBox.Confirm(msg, delegate(MessageAction messagea)
                    {
                        if (messagea == MessageAction.Confirm) base.doVaildata(sender, e);
                    });
            }
        }

        //保存前操作的校验
        protected override bool doSaveCheck(Bill data)
        {
            // The && chain short-circuits, so head and detail checks run only after the base check
            // passes, and detail checks only after the head passes.
            return base.doSaveCheck(data) && CheckHeadData(data) && CheckDetailsData(data);

        }

        private bool CheckHeadData(Bill data)
        {
            //收款天数不能大于等于9999且不能小于0
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(Form.AlertDay.Text) && (data.alertday >= 9999 || data.alertday < 0), "收款天数不能大于等于9999,且不能小于0！"))
            {
                Pack.AlertDay.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查表体.
        /// </summary>
        /// <param name="data">数据.</param>
        /// <returns>检查表体是否成功.</returns>
        private bool CheckDetailsData(Bill data)
        {
            IList<BillDetail> details = data.details;

            // Rows are numbered from rowdt.__rowIndex, not from i, so messages and focus follow
            // the grid row each detail came from.
            for (int i = 0; i < details.Count; i++)
            {
                BillDetail rowdt = details[i];
                string sRow = string.Format("第{0}行商品没有填写", rowdt.__rowIndex + 1);
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(rowdt.fullname), sRow + "商品！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.UserCode, rowdt.__rowIndex);

                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(rowdt.qty), sRow + "数量！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Qty, rowdt.__rowIndex);

                // The added != 0 term lets a zero value pass. For price and the amounts, the alert
                // fires only on a value that IsNullOrZero flags and that is not 0; qty and
                // discount have no such exemption.
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(rowdt.price) && rowdt.price != 0, sRow + "单价！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Price, rowdt.__rowIndex);

                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(rowdt.taxprice) && rowdt.taxprice != 0, sRow + "税后单价！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.TaxPrice, rowdt.__rowIndex);

                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(rowdt.discountprice) && rowdt.discountprice != 0, sRow + "折后单价！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.DisCountPrice, rowdt.__rowIndex);

                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(rowdt.discount), sRow + "扣率！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.DisCount, rowdt.__rowIndex);

                // The discount must lie strictly between 0 and 10: 9.5 passes, while 10 and 0
                // fail.
                if (UIUtils.CheckAlert(rowdt.discount >= 10 || rowdt.discount <= 0, sRow + "扣率，且系统要求大于0小于10！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.DisCount, rowdt.__rowIndex);

                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(rowdt.tax) && rowdt.tax != 0, sRow + "税率！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Tax, rowdt.__rowIndex);

                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(rowdt.nsaletotal) && rowdt.nsaletotal != 0, sRow + "金额！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Total, rowdt.__rowIndex);

                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(rowdt.discounttotal) && rowdt.discounttotal != 0, sRow + "折后金额！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.DisCountTotal, rowdt.__rowIndex);

                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(rowdt.taxtotal) && rowdt.taxtotal != 0, sRow + "含税金额！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.TaxTotal, rowdt.__rowIndex);

                // The unit-rate check is delegated to ClientBillUtils with 0 as its second
                // argument; a true result fails the row.
                if (ClientBillUtils.CheckGridNunitRate(rowdt, 0))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Unitrate, rowdt.__rowIndex);
            }
            return true;
        }

        internal void DoExpressPrintClick(object sender, EventArgs e)
        {
            // Both print-manager checks come before any bill data is read, so printing stops
            // before the dialog is built when either condition holds.
            UIUtils.CheckError(!CarpaClient.Print.PrintUpdateHelper.IsSetupPrint(), "检测到打印管理器没有安装!请下载安装最新的打印管理器");
            UIUtils.CheckError(CarpaClient.Print.PrintUpdateHelper.IsRepotNeedUpdate(), "检测到打印管理器有新版本!请及时更新以保证快递单打印功能正常使用");

            string sbtypeid = Convert.ToString(Form.Btype.Value);
            UIUtils.CheckError(string.IsNullOrEmpty(sbtypeid), "请选择往来单位！");
            // The dialog gets flag "1" here and "2" in DoExpressPrintSetClick; otherwise the two
            // handlers build the same parameters.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ExpressModelSelectAction));
            action.PageParams["flag"] = "1";
            // The dealing unit is passed as a one-row list holding only its btypeid.
            IList btypelist = new HashObjectList();
            IHashObject btyperow = new HashObject();
            btyperow["btypeid"] = sbtypeid;
            btypelist.Add(btyperow);
            IHashObject data = CustomUtil.Service.GetCustomList(BillType.Bill);
            if (data != null && data.Count > 0)
            {
                IList ConfigHead = data["head"] as IList;//获取项目配置的单据属性
                IHashObject Head = CustomUtil.GetHeadCustomData(false, true);//获取当前单据的属性值
                // For each configured head column, the current bill's value is copied onto that
                // config row under the lowercased column name: a column "Remark" gets
                // Itemrow["remark"] = Head["remark"].
                for (int i = 0; i < ConfigHead.Count; i++)
                {
                    IHashObject Itemrow = ConfigHead[i] as HashObject;
                    string sColumnname = Itemrow.GetValue<string>("columnname");
                    Itemrow[sColumnname.ToLower()] = Head[sColumnname.ToLower()];
                }
                action.PageParams["custominfo"] = ConfigHead;
            }
            // The employee id goes under the key etypied and the employee's display text under
            // efullname.
            action.PageParams["etypied"] = Form.Employee.Value;
            action.PageParams["efullname"] = Form.Employee.Text;
            action.PageParams["btypeList"] = btypelist;
            action.ExecuteModal();
        }

        internal void DoExpressPrintSetClick(object sender, EventArgs e)
        {
            // Same checks as in DoExpressPrintClick; nothing is read from the bill until both
            // pass.
            UIUtils.CheckError(!CarpaClient.Print.PrintUpdateHelper.IsSetupPrint(), "检测到打印管理器没有安装!请下载安装最新的打印管理器");
            UIUtils.CheckError(CarpaClient.Print.PrintUpdateHelper.IsRepotNeedUpdate(), "检测到打印管理器有新版本!请及时更新以保证快递单打印功能正常使用");

            string sbtypeid = Convert.ToString(Form.Btype.Value);
            UIUtils.CheckError(string.IsNullOrEmpty(sbtypeid), "请选择往来单位！");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ExpressModelSelectAction));
            // This handler opens the same dialog with flag "2", the one value that differs from
            // DoExpressPrintClick.
            action.PageParams["flag"] = "2";
            IList btypelist = new HashObjectList();
            IHashObject btyperow = new HashObject();
            btyperow["btypeid"] = sbtypeid;
            btypelist.Add(btyperow);
            IHashObject data = CustomUtil.Service.GetCustomList(BillType.Bill);
            if (data != null && data.Count > 0)
            {
                IList ConfigHead = data["head"] as IList;//获取项目配置的单据属性
                IHashObject Head = CustomUtil.GetHeadCustomData(false, true);//获取当前单据的属性值
                // For each configured head column, the bill's current value is copied onto the
                // config row under the lowercased column name, the same as in DoExpressPrintClick.
                for (int i = 0; i < ConfigHead.Count; i++)
                {
                    IHashObject Itemrow = ConfigHead[i] as HashObject;
                    string sColumnname = Itemrow.GetValue<string>("columnname");
                    Itemrow[sColumnname.ToLower()] = Head[sColumnname.ToLower()];
                }
                action.PageParams["custominfo"] = ConfigHead;
            }
            action.PageParams["etypied"] = Form.Employee.Value;
            action.PageParams["efullname"] = Form.Employee.Text;
            action.PageParams["btypeList"] = btypelist;
            action.ExecuteModal();
        }
    }
}
