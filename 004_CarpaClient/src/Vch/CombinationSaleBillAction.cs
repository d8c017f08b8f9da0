/*
 * Handles the menu, shortcut and button events of a combination sale bill form, plus its promotion
 * hooks. Most handlers first check that the matching form control is visible and enabled, and
 * often that the bill assistant panel is shown. They then focus a control, click a button,
 * delegate to another handler, or open a modal or MDI page action with parameters copied from the
 * selected grid row. The cost handler walks the saved bill's detail rows and builds parallel
 * comma-joined lists of goods, quantities and warehouses for the service, or totals cost locally
 * when costing mode is 3. The promotion members validate the combination grid and bill before
 * running a promotion, or roll it back after the user confirms. The receivable summary appears in
 * a label that a dispatcher timer hides three seconds later.
 */
namespace CarpaClient.Vch
{
    #region DynamicAssembly
    using System.Collections;
    using SelneFen.Vch;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Carpa.Collections;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Base;
    using CarpaClient.ImportOCX;
    using CarpaClient.QP.Stat;
    using CarpaClient.QP.Vch;
    using CarpaClient.Utils;
    #endregion

    public partial class CombinationSaleBillAction : GoodsBillAction<CombinationSaleBillForm, CarpaServer.Vch.Proxy.CombinationSaleBillServiceProxy>, CarpaClient.PromoForBill.IPromoBill
    {

        #region event handlers
        /// <summary>
        /// 商品成本(对应菜单项msiCbprice)
        /// </summary>
        public void doShowCostInfo(object sender, System.EventArgs e)
        {
            // The whole cost summary runs only while the bill assistant panel is visible;
            // otherwise the handler does nothing.
            if (Form.BillAssistant.IsVisible)
            {
                //上线对象      
                UIUtils.CheckError((Form.Denominated.Text == "" ? true : false), "结算单位不能为空！");
                // The branch condition is true only when SysData.IfSType is set and the Subsite
                // text is empty.
                UIUtils.CheckError((SysData.IfSType == true && Form.Subsite.Text == "" ? true : false), "分支机构不能为空！");
                // ptypeids, qtys and stockids grow in step, one entry per detail row that has a
                // typeid, so the nth entry of each list describes the same row.
                string ptypeids = "";
                string stockids = "";
                string stypeid = "";
                // totalPerfValue sums each row's discounttotal. totalCostPrice is only accumulated
                // when the cost permission is granted and SysData.Costing is 3.
                decimal totalPerfValue = new decimal(0);
                decimal totalCostPrice = new decimal(0);
                string qtys = "";
                //获取数据
                IHashObject data = Form.SaveData().Clone();
                stypeid = data.GetValue<string>("stypeid");
                // details is cast to IList, and each element is then cast to IHashObject.
                System.Collections.IList dataDetailList = (System.Collections.IList)data["details"];
                int length = dataDetailList.Count;
                for (int i = 0; i < length; i++)
                {
                    IHashObject dataDetail = (IHashObject)dataDetailList[i];
                    BillDetail BillDetail = new BillDetail();
                    BillDetail.FromHash(dataDetail);
                    // A row that fails checkGridDetail ends the whole handler here, and no summary
                    // is shown.
                    if (!checkGridDetail(BillDetail)) return;
                    // Rows with an empty or missing typeid are skipped entirely: they add nothing
                    // to the id lists or to either total.
                    if (dataDetail.GetValue<string>("typeid", "") != "")
                    {
                        // The condition is true when ktypeid is absent or empty, so every goods
                        // row needs a warehouse before its stock is queried.
                        UIUtils.CheckError((dataDetail.ContainsKey("ktypeid") && (dataDetail)["ktypeid"].ToString() != "" ? false : true), string.Format("请先为[{0}]选择仓库！", (dataDetail)["fullname"].ToString()));
                        // The service returns -1 when no stock cost exists for this goods and
                        // warehouse. Rows with isservice 1 are exempt from that check.
                        int res = Service.ExistsGoodsStocksPtype((dataDetail)["typeid"].ToString(), (dataDetail)["ktypeid"].ToString());
                        UIUtils.CheckError((res == -1 && dataDetail.GetValue<int>("isservice", 0) != 1) ? true : false, string.Format("[ {0} ]没有取到库存成本，无法计算！", (dataDetail)["fullname"].ToString()));
                        // The first qualifying row starts each list without a separator, and later
                        // rows append ",value". For example, typeids A then B give "A,B", and
                        // stockids follow the same pattern.
                        if (ptypeids == "")
                        {
                            ptypeids = (dataDetail)["typeid"].ToString();
                            if ((dataDetail)["isunittwo"].ToString() == "1")
                            {
                                // For second-unit rows, the quantity is converted to the base unit
                                // as qty times unitrate, rounded to 4 places. For example, qty 2
                                // with unitrate 12 becomes 24. A null qty contributes "0".
                                qtys = (dataDetail)["qty"] == null ? "0" : (Math.roundTo(System.Convert.ToDecimal((dataDetail)["qty"]) * System.Convert.ToDecimal((dataDetail)["unitrate"]), 4)).toString();
                            }
                            else
                            {
                                qtys = (dataDetail)["qty"] == null ? "0" : (dataDetail)["qty"].ToString();
                            }
                            stockids = (dataDetail)["ktypeid"].ToString();
                        }
                        else
                        {
                            ptypeids = ptypeids + "," + (dataDetail)["typeid"].ToString();
                            if ((dataDetail)["isunittwo"].ToString() == "1")
                            {
                                // Same conversion as the first-row case, but with a leading comma
                                // so positions stay aligned with ptypeids.
                                qtys = qtys + ((dataDetail)["qty"] == null ? ",0" : "," + (Math.roundTo(System.Convert.ToDecimal((dataDetail)["qty"]) * System.Convert.ToDecimal((dataDetail)["unitrate"]), 4)).toString());
                            }
                            else
                            {
                                qtys = qtys + ((dataDetail)["qty"] == null ? ",0" : "," + (dataDetail)["qty"].ToString());
                            }
                            stockids = stockids + "," + (dataDetail)["ktypeid"].ToString();
                        }
                        // A null discounttotal adds zero. Otherwise the value is rounded to 2
                        // places first, so 10.004 adds 10.00.
                        totalPerfValue = totalPerfValue + ((dataDetail)["discounttotal"] == null ? new decimal(0) : Math.roundTo(System.Convert.ToDecimal((dataDetail)["discounttotal"]), 2));
                        // In costing mode 3, cost comes from each row's goodsnumberprice instead
                        // of the server, so every row must carry a usable price.
                        if (Limit.LIMIT_CHECKCOSTPRICE && (SysData.Costing == 3))
                        {
                            UIUtils.CheckError((dataDetail)["goodsnumberprice"] == null, string.Format("[ {0} ]没有取到库存成本，无法计算！", (dataDetail)["fullname"].ToString()));
                            // A price of zero or below is rejected unless the row is a service
                            // item.
                            UIUtils.CheckError(System.Convert.ToDecimal((dataDetail)["goodsnumberprice"]) <= new decimal(0) && dataDetail.GetValue<int>("isservice", 0) != 1, string.Format("[ {0} ]没有取到库存成本，无法计算！", (dataDetail)["fullname"].ToString()));
                            // Service rows have their price forced to 0 after the checks, so they
                            // add nothing to the local cost total.
                            if (dataDetail.GetValue<string>("isservice") == "1")
                                (dataDetail)["goodsnumberprice"] = 0;
                            // Row cost is round(price, 2) times round(qty, 2); for example, 3.456
                            // and 2 give 3.46 × 2 = 6.92. This uses the row's qty without the
                            // unitrate conversion applied to qtys.
                            totalCostPrice = totalCostPrice + (Math.roundTo(System.Convert.ToDecimal((dataDetail)["goodsnumberprice"]), 2) * Math.roundTo(System.Convert.ToDecimal((dataDetail)["qty"]), 2));
                        }
                    }
                }
                // The condition is true when no row had a typeid, because ptypeids is still empty.
                UIUtils.CheckError(ptypeids == "", "没有填写商品！");
                // The server receives the branch, the aligned id and quantity lists, the
                // settlement unit, the discounted total and the raw detail rows.
                IHashObject dataInfo = Service.QueryBillInfo(stypeid, ptypeids, qtys, Form.Denominated.Value.ToString(), stockids, totalPerfValue, dataDetailList);
                // There are three displays. With the permission and a costing mode other than 3,
                // cost and profit come from the server. In mode 3, they come from the local
                // totals, so sales of 100 and cost of 60 show a profit of 40. Without the
                // permission, both are masked.
                if (Limit.LIMIT_CHECKCOSTPRICE && SysData.Costing != 3)
                {
                    string message = "销售单号：{0}\n应收金额：{1}\n成本金额：{2}\n本单毛利：{3}";
                    Galbenia.Windows.Common.MessageBox.Show(string.Format(message, Form.BillCode.Text, (dataInfo)["araptotal"].ToString(), (dataInfo)["total"].ToString(), (dataInfo)["maoli"].ToString()));
                }
                else if (Limit.LIMIT_CHECKCOSTPRICE && SysData.Costing == 3)
                {
                    string message = "销售单号：{0}\n应收金额：{1}\n成本金额：{2}\n本单毛利：{3}";
                    Galbenia.Windows.Common.MessageBox.Show(string.Format(message, Form.BillCode.Text, (dataInfo)["araptotal"].ToString(), totalCostPrice.ToString(), (totalPerfValue - totalCostPrice).ToString()));
                }
                else
                {
                    string message = "销售单号：{0}\n应收金额：{1}\n成本金额：{2}\n本单毛利：{3}";
                    Galbenia.Windows.Common.MessageBox.Show(string.Format(message, Form.BillCode.Text, (dataInfo)["araptotal"].ToString(), "****", "****"));
                }
            }
        }

        /// <summary>
        /// 查看历史订单
        /// </summary>
        public void doHistoryOrder(object sender, System.EventArgs e)
        {
            // This reads the selected row of the combination grid, not the main Grid.
            IHashObject gridDetail = Form.GridCombination.SelectedRowData;
            PageAction pa = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Vch.SelectHistoryOrderBillAction));
            UIUtils.CheckError((gridDetail != null && gridDetail.ContainsKey("typeid") && gridDetail["typeid"].ToString() != "" ? false : true), "没有选中商品！");
            // Billtype 313 is written into the selected row's own data before it is copied into
            // the page parameters.
            gridDetail["billtype"] = "313";
            gridDetail.CopyTo(pa.PageParams);
            // stypeid is set after the copy, so the form's branch replaces any stypeid the row
            // carried.
            pa.PageParams["stypeid"] = Form.Subsite.Value;
            pa.ExecuteModal();
        }

        /// <summary>
        /// 费用录入点击事件(对应菜单项msiExpense)
        /// </summary>
        public void DoExpenseBill(object sender, System.EventArgs e)
        {
            if (Form.FyBill.IsVisible && Form.FyBill.IsEnabled && Form.BillAssistant.IsVisible)
            {
                // Opens the expense entry page as an MDI child, using the current bill data plus
                // the trimmed Atypeid1CanSelect text.
                PageAction pa = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(ExpenseBillAction));
                IHashObject data = Form.SaveData().Clone();
                data["atypeid1name"] = Form.Atypeid1CanSelect.Text.Trim();
                ActionFormEvent afe = new ActionFormEvent();
                afe.doExecuteMDI(pa, data, Form);
            }
        }

        /// <summary>
        /// 商品详细资料
        /// </summary>
        public void DoPtypeDetailClick(object sender, System.EventArgs e)
        {
            if (Form.BillAssistant.IsVisible)
            {
                // This reads from the main Grid, unlike doHistoryOrder, which uses
                // GridCombination.
                IHashObject gridDetailData = Form.Grid.SelectedRowData;
                UIUtils.CheckError((gridDetailData != null && gridDetailData.ContainsKey("typeid") && gridDetailData["typeid"].ToString() != "" ? false : true), "没有选中商品！");
                // The ifptypedetail flag is set on the row data before it is copied into the edit
                // page's parameters.
                gridDetailData["ifptypedetail"] = "1";
                PageAction pw = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(PtypeEditAction));
                gridDetailData.CopyTo(pw.PageParams);

                pw.ExecuteModal();
            }
        }

        /// <summary>
        /// 往来单位详细资料
        /// </summary>
        public void DoBtypeDetailClick(object sender, System.EventArgs e)
        {
            string _btypeid = "";
            // Convert.ToString returns an empty string for a null value, so the empty test covers
            // the case where no unit is chosen.
            _btypeid = System.Convert.ToString(Form.Btype.Value);
            UIUtils.CheckError((_btypeid == null || _btypeid == "" ? true : false), "没有选中往来单位！");
            PageAction pw = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(PtypeEditAction));
            BaseUtilsClient baseutil = new BaseUtilsClient(null);
            // Editing goes through BaseUtilsClient.doEdit with the literal arguments shown; the
            // selected id comes from Form.Btype.
            baseutil.doEdit(Form, "B", _btypeid, false, "", "3");
        }

        /// <summary>
        /// 历史报价(对应菜单项msiHistoryBj)
        /// </summary>
        public void doHistoryBj(object sender, System.EventArgs e)
        {
            StatUtils su = new StatUtils();
            // The selected row is passed as-is, together with the bill type and branch values.
            // Both values must be non-null for the ToString calls to succeed.
            su.doHistoryBj(Form.Grid.SelectedRowData, Form.BillType.Value.ToString(), Form.Subsite.Value.ToString());
        }

        /// <summary>
        /// 历史库存查询(对应菜单项msiHistoryKCCX)
        /// </summary>
        public void doHistoryKcXj(object sender, System.EventArgs e)
        {
            StatUtils su = new StatUtils();
            // Same argument pattern as doHistoryBj, sent to the stock history query.
            su.doHistoryKcXj(Form.Grid.SelectedRowData, Form.BillType.Value.ToString(), Form.Subsite.Value.ToString());
        }

        public void ImportData(object sender, System.EventArgs e)
        {
            // The condition is true when IfValidateAccount returns false, so import is offered
            // only for a validated account.
            UIUtils.CheckError((Service.IfValidateAccount() == false ? true : false), "您的账套没有被激活，不允许导入数据，请确认后重试！");

            IHashObject paramObj = new HashObject();
            // The only parameter sent when registering the import is the current user id.
            paramObj.Add("UserID", UserInfo.UserID);

            // ImportUtils.Add returns an id that ties the template configuration sent next to this
            // import.
            string billNumberId = ImportUtils.Add(paramObj);
            ImportUtils.SendConfigData("期初未结算销售出库单导入模板.xml", billNumberId);
        }

        /// <summary>
        /// 下拉菜单
        /// </summary>
        public void DoDropDownMenuClick(object sender, System.EventArgs e)
        {
            // priceadjust is read from ServerContext through Convert.ToBoolean, the same flag that
            // doJgtz checks.
            var _isAllowModify = System.Convert.ToBoolean(this.ServerContext["priceadjust"]);
            if (_isAllowModify == false)
            {
            }
        }

        //历史销售订单
        public void doLsXsdd(object sender, System.EventArgs e)
        {
            // Opens the history order view only when its button is visible and enabled and the
            // assistant panel is shown.
            if (Form.HistoryOrder.IsVisible && Form.HistoryOrder.IsEnabled && Form.BillAssistant.IsVisible)
            {
                doHistoryOrder(sender, e);
            }
        }

        /// <summary>
        /// 历史采购订单
        /// </summary>
        public void doLsCgdd(object sender, System.EventArgs e)
        {
            // Delegates to doShowVkInfo under the VkInof button's visibility and enablement plus
            // the assistant panel.
            if (Form.VkInof.IsVisible && Form.VkInof.IsEnabled && Form.BillAssistant.IsVisible)
            {
                doShowVkInfo(sender, e);
            }
        }

        /// <summary>
        /// 上传图片点击事件
        /// </summary>
        public void DoUpFile(object sender, System.EventArgs e)
        {
            // Upload is allowed only when the upload button is usable and the assistant panel is
            // visible.
            if (Form.btnUpFile.IsVisible && Form.btnUpFile.IsEnabled && Form.BillAssistant.IsVisible)
            {
                IHashObject para = new HashObject();
                // The upload page is given the grid's read-only state from a hidden field, plus
                // the bill type, index type 0, bill number id and the pack's bill GUID.
                para["readonly"] = Form.hdnGridReadOnly.Value.ToString();
                para["billtype"] = Form.BillType.Value;
                para["billindextype"] = 0;
                para["billnumberid"] = Form.BillNumberId.Value;
                para["guid"] = Pack.BillGuid;
                QP_BillUpFileAction upAction = CarpaClient.Plug.ObjectFactory.Create<CarpaClient.QP.Vch.QP_BillUpFileAction>(typeof(CarpaClient.QP.Vch.QP_BillUpFileAction));
                para.CopyTo(upAction.PageParams);
                upAction.ExecuteModal();
                upAction.Form.Ok += delegate
                {
                };
            }
        }

        /// <summary>
        /// 商品说明
        /// </summary>
        public void doBtnExplain(object sender, System.EventArgs e)
        {
            // Runs StatUtils.doBtnExplain only under the same three visibility and enablement
            // conditions used for uploads.
            if (Form.btnExplain.IsVisible && Form.btnExplain.IsEnabled && Form.BillAssistant.IsVisible)
                new StatUtils().doBtnExplain();
        }

        /// <summary>
        /// 快捷键:商品编码
        /// </summary>
        public void doPjtm(object sender, System.EventArgs e)
        {
            // A shortcut that moves keyboard focus to the code entry box when it is usable.
            if (Form.entryCode.IsVisible && Form.entryCode.IsEnabled)
            {
                Form.entryCode.Focus();
            }
        }

        /// <summary>
        /// 过账(过账)
        /// </summary>
        public void doAuditBill(object sender, System.EventArgs e)
        {
            // Posting is triggered by clicking VaildataSave, so all posting logic runs in that
            // button's click handling.
            if (Form.VaildataSave.IsEnabled && Form.VaildataSave.IsVisible)
            {
                Form.VaildataSave.DoClick();
            }
        }

        /// <summary>
        /// 快捷键:配货单(对应菜单项条码对)
        /// </summary>
        public void doTmdh(object sender, System.EventArgs e)
        {
            // A shortcut that focuses the Contrast control when it is usable.
            if (Form.Contrast.IsVisible && Form.Contrast.IsEnabled)
            {
                Form.Contrast.Focus();
            }
        }

        /// <summary>
        /// 快捷键:明细表体
        /// </summary>
        public void doGridFocus(object sender, System.EventArgs e)
        {
            // Focuses the detail grid with no visibility or enablement check.
            Form.Grid.Focus();
        }

        /// <summary>
        /// 保存草稿(对应菜单项msiBillSaveDraft)
        /// </summary>
        public void doSaveDraft(object sender, System.EventArgs e)
        {
            // Only enablement is checked here, not visibility, before the draft button is clicked.
            if (Form.VaildataDraft.IsEnabled)
            {
                Form.VaildataDraft.DoClick();
            }
        }

        /// <summary>
        /// 双击焦点至实收
        /// </summary>
        public void doSsFocus(object sender, System.EventArgs e)
        {
            // This clicks btnInputMoney rather than focusing a field, so the button's own handler
            // decides what happens.
            if (Form.btnInputMoney.IsVisible && Form.btnInputMoney.IsEnabled)
            {
                Form.btnInputMoney.DoClick();
            }
        }

        /// <summary>
        /// 销售开单分析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doStockInTimeQty(object sender, System.EventArgs e)
        {
            // Delegates to doStockQtyInTime when the StockQtyInTime control is visible; its
            // enablement is not checked.
            if (Form.StockQtyInTime.IsVisible)
            {
                doStockQtyInTime(sender, e);
            }
        }

        /// <summary>
        /// 读取草稿
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLoadDraftBill(object sender, System.EventArgs e)
        {
            // Clicks LoadDraft whenever it is visible; enablement is not checked.
            if (Form.LoadDraft.IsVisible)
            {
                Form.LoadDraft.DoClick();
            }
        }

        /// <summary>
        /// 发送单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSendMsg(object sender, System.EventArgs e)
        {
            // Delegates to doSendMessage when btnSendMessage1 is visible.
            if (Form.btnSendMessage1.IsVisible)
            {
                doSendMessage(sender, e);
            }
        }

        /// <summary>
        /// 价格出库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doJgck(object sender, System.EventArgs e)
        {
            // Delegates to doPmPriceInfo only when StockPriceInfo is visible and enabled.
            if (Form.StockPriceInfo.IsVisible && Form.StockPriceInfo.IsEnabled)
            {
                doPmPriceInfo(sender, e);
            }
        }

        /// <summary>
        /// 信用额度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doXyed(object sender, System.EventArgs e)
        {
            // Delegates to doArlimtQuery only when ArlimitQuery is visible and enabled.
            if (Form.ArlimitQuery.IsVisible && Form.ArlimitQuery.IsEnabled)
            {
                doArlimtQuery(sender, e);
            }
        }

        /// <summary>
        /// 价格调整
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doJgtz(object sender, System.EventArgs e)
        {
            // Price adjustment needs both the server-side priceadjust flag and an enabled
            // PriceAdjust control.
            var _isAllowModify = System.Convert.ToBoolean(this.ServerContext["priceadjust"]);
            if (_isAllowModify && Form.PriceAdjust.IsEnabled)
            {
                doPriceAdjust(sender, e);
            }
        }

        /// <summary>
        /// 品牌详细信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doPjxq(object sender, System.EventArgs e)
        {
            // Reuses DoPtypeDetailClick, which adds its own check of the assistant panel and the
            // selected row.
            if (Form.ptypeDetail.IsVisible && Form.ptypeDetail.IsEnabled)
            {
                DoPtypeDetailClick(sender, e);
            }
        }

        /// <summary>
        /// 条码核对
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doTmhd(object sender, System.EventArgs e)
        {
            // Delegates to DoContrastClick under contrastMenu's visibility and enablement.
            if (Form.contrastMenu.IsVisible && Form.contrastMenu.IsEnabled)
            {
                DoContrastClick(sender, e);
            }
        }

        /// <summary>
        /// 库存分布
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doKcfb(object sender, System.EventArgs e)
        {
            // Delegates to doStockDistribute under StockDistribute's visibility and enablement.
            if (Form.StockDistribute.IsVisible && Form.StockDistribute.IsEnabled)
            {
                doStockDistribute(sender, e);
            }
        }

        /// <summary>
        ///条码打印 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doTmdy(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 信息详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doXxxx(object sender, System.EventArgs e)
        {
            // Delegates to doShowHeadDetail under ShowHeadDetail's visibility and enablement.
            if (Form.ShowHeadDetail.IsVisible && Form.ShowHeadDetail.IsEnabled)
            {
                doShowHeadDetail(sender, e);
            }
        }

        public void doJjfx(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 虚拟库存详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doXnkcxj(object sender, System.EventArgs e)
        {
            // Reuses doHistoryKcXj, gated on the VirtualKcXj control and the assistant panel.
            if (Form.VirtualKcXj.IsVisible && Form.VirtualKcXj.IsEnabled && Form.BillAssistant.IsVisible)
            {
                doHistoryKcXj(sender, e);
            }
        }

        /// <summary>
        /// 历史销售详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLsxsqk(object sender, System.EventArgs e)
        {
            // Delegates to doShowHisSaleInfo under HisSaleInof's visibility and enablement plus
            // the assistant panel.
            if (Form.HisSaleInof.IsVisible && Form.HisSaleInof.IsEnabled && Form.BillAssistant.IsVisible)
            {
                doShowHisSaleInfo(sender, e);
            }
        }

        /// <summary>
        /// 历史报价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLsbj(object sender, System.EventArgs e)
        {
            // Reuses doHistoryBj, gated on the HistoryBj control and the assistant panel.
            if (Form.HistoryBj.IsVisible && Form.HistoryBj.IsEnabled && Form.BillAssistant.IsVisible)
            {
                doHistoryBj(sender, e);
            }
        }

        /// <summary>
        /// 折扣
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doKlFocus(object sender, System.EventArgs e)
        {
            // Focuses the Discount field when it is usable.
            if (Form.Discount.IsVisible && Form.Discount.IsEnabled)
            {
                Form.Discount.Focus();
            }
        }

        /// <summary>
        /// 选择正常
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void doSelPrice(object sender, System.EventArgs e)
        {
            // Focuses the PriceType selector when it is usable.
            if (Form.PriceType.IsVisible && Form.PriceType.IsEnabled)
            {
                Form.PriceType.Focus();
            }
        }

        /// <summary>
        /// 获取商品成本价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGetCostPrice(object sender, System.EventArgs e)
        {
            // The cost lookup returns early when the permission is missing, the grid is read-only,
            // or an audit flag is set with an AuditValue other than 2.
            if (!Limit.LIMIT_CHECKCOSTPRICE) return;
            if (Form.Grid.IsReadOnly) return;
            if (Pack._auditFlag && Pack.AuditValue != 2) return;

            IHashObject gridDetail = Form.Grid.SelectedRowData;
            if (gridDetail == null) return;
            // The selected row must have a typeid. A warehouse must also be available from either
            // the row or the form, or nothing is looked up.
            if (string.IsNullOrEmpty(gridDetail.GetValue<string>("typeid"))) return;
            if (string.IsNullOrEmpty(System.Convert.ToString(Form.Stock.Value)) && string.IsNullOrEmpty(gridDetail.GetValue<string>("ktypeid"))) return;

            HashObject postData = new HashObject();
            postData["typeid"] = gridDetail.GetValue<string>("typeid");
            // The row's own warehouse wins; the form-level Stock value is used only when the row
            // has none.
            postData["ktypeid"] = string.IsNullOrEmpty(gridDetail.GetValue<string>("ktypeid")) ? Form.Stock.Value : gridDetail.GetValue<string>("ktypeid");
            postData["qty"] = gridDetail.GetValue<decimal>("qty");
            postData["isunittwo"] = gridDetail.GetValue<string>("isunittwo");
            postData["unitrate"] = gridDetail.GetValue<decimal>("unitrate");
            string retData;
            // In costing mode 3, the price already on the row is used, and "-1" is treated as no
            // price. Otherwise the server computes it from postData.
            if (SysData.Costing == 3)
            {
                retData = gridDetail.GetValue<string>("goodsnumberprice", "");
                if (retData == "-1") retData = "";
            }
            else
            {
                retData = Service.GetPtypeCostPrice(postData);
            }

            decimal retPrice = new decimal(0);
            // A numeric result is rounded to 4 places, so "12.34567" becomes "12.3457". Anything
            // non-numeric becomes empty and leaves the label untouched.
            if (decimal.TryParse(retData, out retPrice))
            {
                retData = Math.roundTo(retPrice, 4).toString();
            }
            else
            {
                retData = "";
            }

            if (retData != "")
            {
                // Each successful lookup toggles the label using ifShowed: the first call shows
                // it, the next hides it, and so on. The text is refreshed on every successful call
                // either way.
                Form.PtypeCostPrice.IsVisible = !ifShowed;
                ifShowed = !ifShowed;
                Form.PtypeCostPrice.Text = retData;
            }
        }

        /// <summary>
        /// 计算本次应收和累计应收
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGetBtypeArAp(object sender, System.EventArgs e)
        {
            // The summary is skipped when editing an audited bill (ModifyAuditBill 1), when the
            // grid is read-only, or when an audit is pending with an AuditValue other than 2.
            int modify = PageParams.GetValue<int>("ModifyAuditBill", 0);
            if (modify == 1) return;
            if (Form.Grid.IsReadOnly) return;
            if (Pack._auditFlag && Pack.AuditValue != 2) return;

            //往来单位
            string btypeid = System.Convert.ToString(Form.Denominated.Value);
            string stypeid = System.Convert.ToString(Form.Subsite.Value);
            // Both the settlement unit and the branch are required; either one missing ends the
            // handler quietly.
            if (string.IsNullOrEmpty(btypeid) || string.IsNullOrEmpty(stypeid)) return;

            IHashObject arApInfo = new HashObject();
            arApInfo["btypeid"] = (object)btypeid;
            arApInfo["stypeid"] = (object)stypeid;
            // The query asks for the receivable side ("ar") in the bill's currency.
            arApInfo["flag"] = "ar";
            arApInfo["cid"] = Form.Currency.Value;

            //累计应收
            decimal dataTotal = Service.GetBtypeArAp(arApInfo);
            //本次应收
            decimal amountTotal = System.Convert.ToDecimal(Form.AfterPreference.Value) - System.Convert.ToDecimal(Form.TotalInmoney.Value);

            //文本
            Form.BtypeArAp.IsVisible = true;
            // The current receivable is AfterPreference minus TotalInmoney, and the cumulative
            // figure adds the server's total. For example, 500 − 200 = 300, and with a server
            // total of 1000 the cumulative figure is 1300; both are rounded to 2 places.
            Form.BtypeArAp.Text = "本次应收：" + Math.roundTo(amountTotal, 2).toString() + "，累计应收：" + Math.roundTo(amountTotal + dataTotal, 2).toString();

            // Each call creates its own timer. A second call within three seconds can therefore
            // have its label hidden early by the first call's timer.
            System.Windows.Threading.DispatcherTimer myDispatcherTimer = new System.Windows.Threading.DispatcherTimer();
            myDispatcherTimer.Interval = new System.TimeSpan(0, 0, 3);   //3S 后隐藏掉
            myDispatcherTimer.Tick += new System.EventHandler((s1, e1) => { SetBtypeArApLabelNoVisible(s1, e1); });
            myDispatcherTimer.Start();
        }

        /// <summary>
        /// The sender must be the DispatcherTimer that fired, because it is cast and stopped here;
        /// otherwise the tick would keep hiding the label every three seconds.
        /// </summary>
        public void SetBtypeArApLabelNoVisible(object sender, System.EventArgs e)
        {
            Form.BtypeArAp.IsVisible = false;
            Form.BtypeArAp.Text = "";
            ((System.Windows.Threading.DispatcherTimer)sender).Stop();
        }

        #endregion

        #region IPromoBill 成员

        /// <summary>
        /// 参与促销
        /// doPromoClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoPromoClick(object sender, System.EventArgs e)
        {
            // Every combination grid row must have a typeid, usercode and fullname. __rowIndex is
            // zero-based, so 1 is added for the message.
            IList dataList = Form.GridCombination.SaveData();
            foreach (IHashObject data in dataList)
            {
                if (string.IsNullOrEmpty(data.GetValue<string>("typeid", "")) ||
                    string.IsNullOrEmpty(data.GetValue<string>("usercode", "")) ||
                    string.IsNullOrEmpty(data.GetValue<string>("fullname", "")))
                {
                    UIUtils.CheckError(true, string.Format("上表体第{0}行没有选择商品信息！", data.GetValue<int>("__rowIndex", 0) + 1));
                }

                // Rows that carry a customitemid must also have a non-empty itemid.
                if (!string.IsNullOrEmpty(data.GetValue<string>("customitemid", string.Empty)))
                {
                    UIUtils.CheckError(!data.ContainsKey("itemid"), string.Format("单据上表体第{0}行自由项数据不能为空！", data.GetValue<int>("__rowIndex", 0) + 1));
                    UIUtils.CheckError(string.IsNullOrEmpty(data.GetValue<string>("itemid", "")), string.Format("单据上表体第{0}行自由项数据不能为空！", data.GetValue<int>("__rowIndex", 0) + 1));
                }
            }
            // The promotion rule id comes from the form's PromoRuleId value, and PromoRun is
            // called with true.
            CarpaClient.PromoForBill.PromoForBillRun prmo = new CarpaClient.PromoForBill.PromoForBillRun(this)
            {
                PromoId = System.Convert.ToInt32(Form.PromoRuleId.Value)
            };
            prmo.PromoRun(true);
        }

        /// <summary>
        /// 清除促销
        /// doPromoCloseClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoPromoCloseClick(object sender, System.EventArgs e)
        {
            PromoClear();
        }

        /// <summary>
        /// 清除促销
        /// </summary>
        public void PromoClear()
        {
            // The rollback runs only if the user answers yes to the confirmation.
            Galbenia.Windows.Common.MessageBox.Confirm("取消促销后单据数据将恢复至促销前，是否继续?", (result) =>
            {
                if (result)
                {
                    PromoRollBack();
                }
            });
        }

        /// <summary>
        /// 执行实体检查
        /// PromoCheckFilter
        /// </summary>
        /// <returns></returns>
        public bool PromoCheckFilter()
        {
            // When Pack.Grid exists, the combination grid is rebound to its own saved rows before
            // the bill snapshot is taken.
            if (Pack.Grid != null) Pack.GridCombination.DataSource = Pack.GridCombination.SaveData();
            IHashObject data = Form.SaveData(false, true).Clone(true);
            // atid is forced to 0 on the copied data before it is turned into a Bill.
            data["atid"] = 0;
            AppBillUtils apputils = new AppBillUtils(Pack);
            var bill = apputils.GetBill<Bill>(data);

            // CheckAlert returns true when its condition holds, so promotions are refused unless
            // UserConfig.Gridtype is 2 or 4.
            if (UIUtils.CheckAlert(UserConfig.Gridtype != 2 && UserConfig.Gridtype != 4, "单据格式为扣率格式或全部格式下才能使用促销！")) return false;
            // A bill that already carries a promotion rule id cannot have a second promotion
            // applied.
            if (bill.promoruleid > 0)
            {
                UIUtils.CheckError(true, "当前不允许执行多次促销方案!");
                return false;
            }
            return doPromoCheckFilter(data, bill);

        }

        /// <summary>
        /// The checks run in order, and the first failure returns false. The head and detail checks
        /// signal success with true, while the later Check methods signal a problem with true.
        /// </summary>
        private bool doPromoCheckFilter(IHashObject data_, Bill bill)
        {
            if (!CheckHead(bill, Pack) || !CursorControl.CheckDetailsData(bill, Form.GridCombination, Pack.BillType, 3)) return false;
            if (base.CheckCargoIsEmpty(data_, false)) return false;
            if (CheckCustomFreeItem(data_)) return false;
            if (CheckGoodsnumIsEmpty(data_)) return false;
            if (CheckSerial(data_)) return false;
            if (CheckStock(data_)) return false;
            return true;
        }

        #endregion

        /// <summary>仓库的货位(如 SaleBillAction、RetailBillAction 的同名方法)</summary>
        public IList GetKtypeCargo(string ktypeid)
        {
            // Passes the warehouse id straight to the service and returns its list of cargo
            // locations unchanged.
            return Service.GetKtypeCargo(ktypeid);
        }

        /// <summary>商品对往来单位的客户编码(如 SaleBillAction、RetailBillAction 的同名方法)</summary>
        public string GetCustomerCodeByBtype(string ptypeid, string dealBtypeID)
        {
            // Passes the goods id and trading-unit id to the service and returns its customer code
            // string.
            return Service.GetCustomerCodeByBtype(ptypeid, dealBtypeID);
        }
    }
}
