/*
 * Runs the system configuration page. Initialize sets up form state from UserConfig, SysData,
 * ServerContext and the page parameters, and doFormLoaded then settles the checkboxes that depend
 * on the costing method. While the page is open, many change handlers keep related options
 * consistent. Most handlers ask the service proxy whether a switch is allowed; when it is refused,
 * they put the checkbox back and show a message. The independent-open, asset-mode, appraisal and
 * physical-stock handlers change server data at once. save reads the whole form, and SaveConfig
 * normalises, validates and posts it; the follow-up calls for serial numbers, batch numbers, valid
 * dates and decimal places run only after the server accepts the save.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Service.Proxy;
using ArrayList = System.Collections.ArrayList;

namespace CarpaClient.Service
{
    /// <summary>
    /// Page action for the configuration form. Form is the loaded layout and Service is the server
    /// proxy. Each public or internal handler below is meant to be bound to a control event in the
    /// layout.
    /// </summary>
    public class SystemConfigAction : PageAction<SystemConfigForm, SystemConfigServiceProxy>
    {
        /// <summary>
        /// Joined with commas into the billhead_id1 value when SaveConfig builds the data.
        /// </summary>
        private ArrayList showId1 = new ArrayList();
        /// <summary>
        /// Joined with commas into the billhead_id2 value when SaveConfig builds the data.
        /// </summary>
        private ArrayList showId2 = new ArrayList();
        /// <summary>
        /// Counter read by onCostingChange. While it is 0, the first confirmed costing switch
        /// reloads ifusegoodsnumber from the server settings and then increments it, so later
        /// confirmed switches skip that reload.
        /// </summary>
        int count = 0;
        private int costing = 0;//成本核算法 1-先进先出法，2-后进先出法，0-移动加权平均法，3-手工指定
        /// <summary>
        /// Cargo-space switch as it stood when the page opened (1 ticked, 0 not). It is sent
        /// unchanged as hdmngcargospace, so the server receives the opening value alongside the
        /// edited one.
        /// </summary>
        private int hdmngcargospace = 0; //原货位使用情况
        /// <summary>
        /// Costing method as it stood when the page opened. onCostingChange uses it to decide
        /// whether a switch to 1 or 2 must first clear the date and batch options, and SaveConfig
        /// sends it as hdcosting.
        /// </summary>
        private int hdcosting = 0;      //原始成本算法
        /// <summary>
        /// Sent with the save data under the key flag.
        /// </summary>
        bool flag = false;
        /// <summary>
        /// Set to true after an asset management mode switch is accepted.
        /// </summary>
        bool logoutFlag = false;
        /// <summary>
        /// Last asset mode value that was accepted. DoAssetChange returns at once when the dropdown
        /// value equals it, so re-selecting the current mode does nothing.
        /// </summary>
        int assetsIndex = 0;
        Label _lastLabel;
        /// <summary>
        /// Set in SelectedSP only when the user picks a target file. OnOpenReadCompleted writes the
        /// downloaded template only while it is true.
        /// </summary>
        bool downloadFlag = false;
        bool SerialRelationState = UserConfig.serialRelation;
        /// <summary>
        /// Costing value captured in Initialize. dealSerial compares it with the current selection
        /// to detect a move away from method 3 during this session.
        /// </summary>
        int costingInit = 0;
        /// <summary>
        /// Set only when the server has allowed the valid-date option to be cancelled. After a
        /// successful save it makes the save callback call InvaildAllBuyIndateData.
        /// </summary>
        private bool ifDoCacelValidDate = false;
        /// <summary>
        /// Set only when the user confirms cancelling the inventory-type option. SaveConfig then
        /// calls AccountingTypaCancel before posting the configuration.
        /// </summary>
        private bool ifCancelInventoryType = false;
        /// <summary>
        /// Highest kz checkbox number. kz1 and kz2 hold the draft-posting choices, and kz3 through
        /// kzCount hold the virtual-stock bill types. Every kz1..kzCount must exist in the layout,
        /// because the loops dereference FindName's result without a null check.
        /// </summary>
        private int kzCount = 29;
        /// <summary>
        /// File dialog created by SelectedSP and kept here so that OnOpenReadCompleted, which runs
        /// later, can open the chosen file for writing.
        /// </summary>
        private System.Windows.Controls.SaveFileDialog sfd;

        public SystemConfigAction(SystemConfigForm form)
            : base(form)
        {
        }

        public SystemConfigAction()
        {
        }

        /// <summary>
        /// Builds the form from the layout file at the given relative path, for the base page
        /// action to use.
        /// </summary>
        protected override SystemConfigForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SystemConfigForm>("Service/SystemConfig.gaml");
        }

        /// <summary>
        /// Call order matters. The base initialisation must run first so that Form and its bound
        /// values exist. The costing value is then captured before the selection is touched, panel
        /// widths are set from the host size, setDegreeConfig applies the feature rules, and
        /// setControlHint runs last so that its wording wins.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // costing, hdcosting and costingInit all start from the same stored value. costing
            // later follows doFormLoaded and confirmed switches, while the other two keep the
            // opening value for comparison.
            costing = Convert.ToInt32(Form.costing.Value);
            hdcosting = costing;
            hdmngcargospace = Form.mngcargospace.IsChecked == true ? 1 : 0;
            costingInit = Convert.ToInt32(Form.costing.Value);
            // Selects the first costing item after the stored value has been read, so the three
            // captured fields still hold the stored method.
            Form.costing.Items[0].IsSelected = true;
            // Panels are sized from the host width: the right block gets width minus 220, and each
            // panel inside it gets minus 230 to leave a margin. With a host width of 1280 the
            // block is 1060 and the panels are 1050.
            Form.rightVBlock.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 220;
            Form.zths.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.txhy.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.qjpzzqtpz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.tzgn.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.cbcssz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.xswssz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.djgssz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.ldpz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.djmxspsxsz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.djhzyzdpz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.jgzzdrsyzjz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.zdsjkz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.zgjjkz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.xsdjpzddxgpz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.xsdjpzqtpz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.xsdjpztzgn.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.cgdjpzddxgpz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.cgdjpzqtpz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            // These two panels sit side by side and share the panel width unevenly. With a host
            // width of 1280 the shared width is 1050, half is 525, so this one gets 625 and the
            // next 425, together filling the 1050.
            Form.ccysgldbdjpz.Width = (Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230) / 2 + 100;
            Form.ccysgltzgnpz.Width = (Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230) / 2 - 100;
            Form.ccysglxnkckz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.qtpzxtqjpz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.qtpzdjqjpz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.qtpzxsdjpz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.qjpzcgdjpz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            Form.dykz.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 230;
            // Nested panels use larger margins (245 and 260) so that they fit inside their parent
            // panels.
            Form.ccyypzkzdjlx.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 245;
            Form.xnkckzkzfs.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 260;
            Form.xnkckzdnlx.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 260;

            setDegreeConfig();
            // The accounting-system option is shown only for the V3 and A8 values of produceName,
            // and only when the server context also reports isuseacsystem as true.
            Form.HpIsUseAcSystem.IsVisible = (AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName== "A8") && Convert.ToBoolean(ServerContext["isuseacsystem"]);
            // Opens on the tab requested through the selectIndex page parameter, defaulting to the
            // first tab, and highlights its navigation label.
            doIniChangeBtn(PageParams.GetValue<int>("selectIndex", 0));
            
            // Runs after setDegreeConfig and rewrites three of the four labels that
            // setDegreeConfig set from IsInvoice. Their final text therefore depends on
            // produceName, while ordertobuybillaudit keeps its IsInvoice-based wording.
            setControlHint();

        }

        private void setControlHint()
        {
            // For V1, the hints name fewer bill types than for other produceName values; every
            // other value gets the longer wording.
            Form.ordertosalebillsave.Text = AppUtilsClient.produceName == "V1" ? "只有通过引用订单的销售出库单才允许保存" : "只有通过引用订单的销售/发出商品出库单才允许保存";
            Form.ordertosalebillaudit.Text = AppUtilsClient.produceName == "V1" ? "只有通过引用订单的销售出库单才允许过账" : "只有通过引用订单的销售/发出商品出库单才允许过账";
            Form.salebillnum.Text = AppUtilsClient.produceName == "V1" ? "销售单、零售单中商品销售数量预设为1" : "销售单、发出商品出库单、零售单中商品销售数量预设为1";
            Form.ordertobuybillsave.Text = AppUtilsClient.produceName == "V1" ? "只有通过引用订单的采购入库单才允许保存" : "只有通过引用订单的暂估/采购入库单才允许保存";
            Form.costpriceanomaly.Text = AppUtilsClient.produceName == "V1" ? "成本异常提示采购入库单" : "成本异常提示暂估入库单、采购入库单";
        }

        /// <summary>
        /// 初始化成本核算的一些内容
        /// </summary>
        private void setDegreeConfig()
        {
            string strSplit = "%'[]";
            // A stored price-check mode of 3 enables the matching password box at load. Later
            // changes go through doLowSalePriceCheckChange and doTopBuyPriceCheckChange, which use
            // the dropdown index instead.
            if (UserConfig.TopBuyPriceCheck == 3)
            {
                Form.topbuypricepassword.IsEnabled = true;
            }
            if (UserConfig.LowSalePriceCheck == 3)
            {
                Form.lowsalepricepassword.IsEnabled = true;
            }
            #region 进销存上机配置
            // With virtual stock off, all kz boxes are disabled and cleared. With it on, the boxes
            // are ticked from the saved comma lists.
            if (Form.isVirtualStock.IsChecked == false)
                IsCheckVirtualStock(false);
            else
                BindVirtualStock();
            // A stored value of 1 ticks the navigation, home page and desktop boxes. SaveConfig
            // writes them back as 1 or 0.
            if (SysData.SetSysNavigation == 1)
            {
                Form.ckNav.IsChecked = true;
            }
            if (SysData.SetSysHomePage == 1)
            {
                Form.ckIndex.IsChecked = true;
            }
            if (SysData.SetSysDesktop == 1)
            {
                Form.ckOA.IsChecked = true;
            }
            // The dependent order and quantity controls are brought into line with the loaded
            // state of their parent checkboxes, using the same methods the change handlers call.
            Docontrolbuyqty();
            Docontrolsaleqty();
            AllowAutoCreatSale();
            AllowAutoCreatBuy();
            AllowAutoCreatCombin();
            #endregion
            #region 进销存终端设置
            Form.salebillnum.Text = Convert.ToBoolean(ServerContext["IsInvoice"]) ? "销售单、发出商品出库单、零售单中商品销售数量预设为1" : "销售单、零售单中商品销售数量预设为1";
            Form.ordertosalebillaudit.Text = Convert.ToBoolean(ServerContext["IsInvoice"]) ? "只有通过引用订单的销售/发出商品出库单才允许过账" : "只有通过引用订单的销售单才允许过账";
            Form.costpriceanomaly.Text = Convert.ToBoolean(ServerContext["IsInvoice"]) ? "成本异常提示暂估入库单、采购入库单" : "成本异常提示采购入库单";
            Form.ordertobuybillaudit.Text = Convert.ToBoolean(ServerContext["IsInvoice"]) ? "只有通过引用订单的暂估/采购入库单才允许过账" : "只有通过引用订单的采购入库单才允许过账";
            #endregion

            #region 序列号混合批号
            // The repeat-code tip is usable only while duplicate codes are allowed; otherwise it
            // is disabled and cleared, matching doCheckEqualentrycode.
            if (Form.equalentrycode.IsChecked == true)
            {
                Form.coderepeattip.IsEnabled = true;
            }
            else
            {
                Form.coderepeattip.IsEnabled = false;
                Form.coderepeattip.IsChecked = false;
            }
            #region 多单位初始化
            // The unit-tracking option requires multi-unit mode and is cleared when that mode is
            // off.
            Form.btypeunittrack.IsEnabled = UserConfig.DoubleUnit;
            if (!UserConfig.DoubleUnit)
            {
                Form.btypeunittrack.IsChecked = false;
            }
            #endregion
            // Shown only when both the valid-date and produce-date features are enabled.
            Form.changedatecalculate.IsVisible = UserConfig.IfUseValidDate && UserConfig.IfUseProduceDate;
            #endregion
            #region 单据模板
            Form.buybillnumusebilldate.IsVisible = UserConfig.IfUseGoodsNumber;
            Form.buybillprodateusebilldate.IsVisible = UserConfig.IfUseProduceDate;

            #endregion
            #region 组合品
            // kz17 and kz18 are hidden without combination products. They stay inside the kz
            // loops, so their tick state is still bound and saved.
            Form.kz17.IsVisible = SysData.CombinAtionProduct;
            Form.kz18.IsVisible = SysData.CombinAtionProduct;
            // The combination order-item option is usable only while automatic creation of
            // combination orders is ticked.
            Form.allowautocreatcombinitem.IsEnabled = Form.allowautocreatcombin.IsChecked;
            #endregion

            // Runs the same check as the gather-money checkbox handler, so a stored inconsistent
            // tick can be undone, with a message, as soon as the page opens.
            changeCheck();


            #region 上机配置
            #region 成本核算法的配置
            // Both branches leave the weighted-price option ticked and locked.
            if (Form.weightpriceset.IsChecked == true)
            {
                Form.weightpriceset.IsEnabled = false;
            }
            else
            {
                Form.weightpriceset.IsChecked = true;
                Form.weightpriceset.IsEnabled = false;
            }
            #endregion
            #region 自由项
            // Without free items, the two options that relate to saving without a free-item check
            // are hidden.
            if (!SysData.IsFreeItem)
            {
                Form.hpAllowpurchasewithoutcheckfreeitemstosave.IsVisible = false;
                Form.hpAllowsaleswithoutcheckfreeitemstosave.IsVisible = false;
            }
            #endregion



            #endregion


            #region 商品检索configBill_Filter
            // Reads the stored code and name filter lists from the server settings and splits them
            // on commas, dropping empty entries, so that the trailing comma written by SaveConfig
            // produces no blank item. For example, "a,b," becomes two entries. sysSettings must be
            // a HashObject containing both keys, or the ToString calls fail.
            char[] co_spli = new char[] { ',' };
            Carpa.Collections.IHashObject sysSettings = ServerContext["sysSettings"] as Carpa.Collections.HashObject;
            Form.ckFilterPTypeCode.Value = sysSettings["bill_filterptypecode"].ToString().Split(co_spli, StringSplitOptions.RemoveEmptyEntries);
            Form.ckFilterPTypeName.Value = sysSettings["bill_filterptypename"].ToString().Split(co_spli, StringSplitOptions.RemoveEmptyEntries);
            #endregion


            // Enables the bill-group sub-options according to the master bill-group box and the
            // active feature switches.
            setBillGroupIsEnabled();

            #region 结算单据是否计算税金
            // Tax calculation on settlement bills is allowed only when the gridtype page parameter
            // is 1 or 4. Otherwise both boxes are cleared and locked. SaveConfig applies the same
            // rule to the saved data.
            if (PageParams.GetValue<int>("gridtype", 0) == 1 || PageParams.GetValue<int>("gridtype", 0) == 4)
            {
                Form.ckBuyBillCalculateTax.IsEnabled = true;
                Form.ckSaleBillCalculateTax.IsEnabled = true;
            }
            else
            {
                Form.ckBuyBillCalculateTax.IsChecked = false;
                Form.ckSaleBillCalculateTax.IsChecked = false;
                Form.ckBuyBillCalculateTax.IsEnabled = false;
                Form.ckSaleBillCalculateTax.IsEnabled = false;
            }
            #endregion

            // The POS-related panels are hidden when produceName is V1.
            Form.stypeinandstypeoutPanel.IsVisible = SysData.IfSType;
            Form.postransktypelimitPanel.IsVisible = AppUtilsClient.produceName != "V1";
            Form.postransautodraftPanel.IsVisible = AppUtilsClient.produceName != "V1";
        }

        /// <summary>
        /// Ticks the kz boxes that appear in the saved lists. It reads the current form data and
        /// matches each trimmed comma item against each box's trimmed Tag: kz1 and kz2 against
        /// draftposting, kz3..kzCount against virtualstockbilltype. It stops at the first matching
        /// box per item and never unticks anything. Both keys must be present, because their values
        /// are converted to string without a null check.
        /// </summary>
        private void BindVirtualStock()
        {
            IHashObject data = Form.SaveData(false, true);
            string[] arrstr;
            //记账凭证默认勾选
            if (!string.IsNullOrEmpty(data["draftposting"].ToString()))
            {
                arrstr = data["draftposting"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < arrstr.Length; j++)
                {
                    if (Form.kz1.Tag.ToString().Trim() == arrstr[j].Trim())
                        Form.kz1.IsChecked = true;
                    if (Form.kz2.Tag.ToString().Trim() == arrstr[j].Trim())
                        Form.kz2.IsChecked = true;
                }
            }
            if (!string.IsNullOrEmpty(data["virtualstockbilltype"].ToString()))
            {
                arrstr = data["virtualstockbilltype"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < arrstr.Length; j++)
                {
                    for (int i = 3; i <= kzCount; i++)
                    {
                        CheckBox ckb = Form.FindName("kz" + i) as CheckBox;
                        if (ckb.Tag.ToString().Trim() == arrstr[j].Trim())
                        {
                            ckb.IsChecked = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With the master bill-group box off, the three group toggles are disabled and the
        /// individual fields keep their state. With it on, each field's availability follows the
        /// matching feature switch.
        /// </summary>
        private void setBillGroupIsEnabled()
        {
            if (Form.ckBillGroup.IsChecked == false)
            {
                Form.ckBuyBillGroup.IsEnabled = false;
                Form.ckSaleBillGroup.IsEnabled = false;
                Form.ckStockBillGroup.IsEnabled = false;
            }
            else
            {
                #region 采购单、退货单
                Form.buybillgroup_mngcargospace.IsEnabled = UserConfig.mngcargospace;  //货位管理
                Form.buybillgroup_freeitem.IsEnabled = SysData.IsFreeItem;             //自由项
                Form.buybillgroup_producedate.IsEnabled = UserConfig.IfUseProduceDate; //生产日期不为空
                Form.buybillgroup_validdate.IsEnabled = UserConfig.IfUseValidDate;   // 启用效期
                Form.buybillgroup_goodsnumber.IsEnabled = UserConfig.IfUseGoodsNumber; //启用批号
                // Gridtype 2 and 4 allow the discount field, and 1 and 4 allow the tax field, so
                // gridtype 4 enables both.
                Form.buybillgroup_discount.IsEnabled = UserConfig.Gridtype == 2 || UserConfig.Gridtype == 4;  //税前或含税含折扣
                Form.buybillgroup_tax.IsEnabled = UserConfig.Gridtype == 1 || UserConfig.Gridtype == 4;  //含税或含税含折扣
                Form.buybillgroup_unit.IsEnabled = UserConfig.DoubleUnit;  //多单位管理
                #endregion

                #region 销售单、退货单
                Form.salebillgroup_mngcargospace.IsEnabled = UserConfig.mngcargospace;  //货位管理
                Form.salebillgroup_freeitem.IsEnabled = SysData.IsFreeItem;             //自由项
                Form.salebillgroup_producedate.IsEnabled = UserConfig.IfUseProduceDate; //生产日期不为空
                Form.salebillgroup_validdate.IsEnabled = UserConfig.IfUseValidDate;   // 启用效期
                Form.salebillgroup_goodsnumber.IsEnabled = UserConfig.IfUseGoodsNumber; //启用批号
                Form.salebillgroup_discount.IsEnabled = UserConfig.Gridtype == 2 || UserConfig.Gridtype == 4;  //税前或含税含折扣
                Form.salebillgroup_tax.IsEnabled = UserConfig.Gridtype == 1 || UserConfig.Gridtype == 4;  //含税或含税含折扣
                Form.salebillgroup_unit.IsEnabled = UserConfig.DoubleUnit;  //多单位管理
                #endregion

                #region 其他出库单、其他入库单
                // Cargo space on stock bills needs both its warehouse field ticked and cargo
                // management on. doClickbillgroup keeps this pairing current when the warehouse
                // box changes.
                Form.stockbillgroup_outmngcargospace.IsEnabled = Form.stockbillgroup_outktypeid.IsChecked && UserConfig.mngcargospace;  //其他出库仓库启用，且货位管理必须启用
                Form.stockbillgroup_inmngcargospace.IsEnabled = Form.stockbillgroup_inktypeid.IsChecked && UserConfig.mngcargospace;  //其他入库仓库启用，且货位管理必须启用
                Form.stockbillgroup_freeitem.IsEnabled = SysData.IsFreeItem;             //自由项
                Form.stockbillgroup_producedate.IsEnabled = UserConfig.IfUseProduceDate; //生产日期不为空
                Form.stockbillgroup_validdate.IsEnabled = UserConfig.IfUseValidDate;   // 启用效期
                Form.stockbillgroup_goodsnumber.IsEnabled = UserConfig.IfUseGoodsNumber; //启用批号

                // Availability of the price field follows the stock unit checkbox on the form, not
                // the multi-unit feature flag.
                Form.stockbillgroup_price.IsEnabled = Form.stockbillgroup_unit.IsChecked; //多单位管理*
                #endregion
            }
        }

        /// <summary>
        /// Re-checks the gather-money rule whenever its checkbox changes.
        /// </summary>
        public void dogatherbillmoneynotgtcomplete(object sender,EventArgs e)
        {
            changeCheck();
        }

        /// <summary>
        /// Ticking gather-money requires the stored allowtbbillcostprice setting; without it, the
        /// box is cleared with a message. When it is allowed, jscannotberedword is forced on and
        /// locked. Unticking unlocks jscannotberedword but leaves it ticked. The
        /// allowtbbillcostprice handler enforces the reverse direction of this pair.
        /// </summary>
        private void changeCheck()
        {
            if (Form.gatherbillmoneynotgtcomplete.IsChecked == true)
            {
                if (!UserConfig.allowtbbillcostprice)
                {
                    MessageBox.Show("未勾选按成本价销售、调拨的单据不参与成本计算,不能勾选！");
                    Form.gatherbillmoneynotgtcomplete.IsChecked = false;
                }
                else { Form.jscannotberedword.IsChecked = true ; Form.jscannotberedword.IsEnabled = false; }
            }
            else
                Form.jscannotberedword.IsEnabled = true;
        }

        /// <summary>
        /// Applies the independent-open switch on the server immediately, not on save. It sends 1
        /// for ticked and 0 for unticked. A result of 1 is success. A result of -2 or any other
        /// value reverts the checkbox, with the message chosen by the result and the direction.
        /// </summary>
        internal void DoStypeIndependentopen(object sender, EventArgs e)
        {
            int ischecck = 0;
            if (Form.stypeindependentopen.IsChecked) ischecck = 1;
            Service.StypeIndependentOpenConfig(ischecck, result =>
            {

                if (result == 1)
                {
                    MessageBox.Show(string.Format("恭喜，业务与财务独立开账已经{0}成功！", ischecck == 0 ? "取消" : "启用"));
                }
                else if (result == -2)
                {
                    MessageBox.Show("存在财务业务开账情况不一致的分支机构，无法取消！");
                    Form.stypeindependentopen.IsChecked = !Form.stypeindependentopen.IsChecked;

                }
                else
                {
                    // For any code other than 1 and -2, the message depends on the attempted
                    // direction: cancelling reports a period mismatch, enabling reports existing
                    // month-end records.
                    string ss = ischecck == 0 ? "存在启用期间或当前期间不一致的分支机构，无法取消！" : "当前存在月结记录，无法启用业务与财务独立开账！";
                    MessageBox.Show(ss);
                    Form.stypeindependentopen.IsChecked = !Form.stypeindependentopen.IsChecked;
                }

            }
            );
        }

        /// <summary>
        /// 是否启用生产日期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doifuseproducedate(object sender, EventArgs e)
        {
            // Only unticking is checked; ticking passes without a server call. Code 2 asks about
            // produce-date data. A result of 1 means data exists, so the box is ticked again.
            if (!Form.ifuseproducedate.IsChecked)
            {
                Service.GetCancelCheckLimit(2, result =>
                {
                    if (result == 1)
                    {
                        MessageBox.Show("因系统中已经录入了带有生产日期的期初数据或业务草稿等导致无法取消，请自行删除数据后再作取消操作");
                        Form.ifuseproducedate.IsChecked = true;
                    }
                });
            }
        }

        public void doChangeAloneUseBSys(object sender, EventArgs e)
        {
        }

        #region 是否启用批号
        /// <summary>
        /// 是否启用批号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doifusegoodsnumberChange(object sender, EventArgs e)
        {
            // The costing value is captured before the asynchronous call, so the callback uses the
            // method selected at click time. Ticking batch numbers locks AllowNegativeStock. An
            // allowed untick unlocks it only under costing 0, matching the rule in doFormLoaded.
            string selectedValue = Form.costing.Value.ToString();
            if (Form.ifusegoodsnumber.IsChecked)
            {
                Form.AllowNegativeStock.IsEnabled = false;
            }
            else
            {
                // Code 1 asks the server about batch-number data, codes 2 and 3 in the sibling
                // handlers ask about produce dates and valid dates, and a result of 1 always means
                // the cancel is blocked.
                Service.GetCancelCheckLimit(1, result =>
                {
                    if (result == 1)
                    {
                        MessageBox.Show("因系统中已经录入了带有批号的期初数据或业务草稿等导致无法取消，请自行删除数据后再作取消操作");
                        Form.ifusegoodsnumber.IsChecked = true;
                    }
                    else
                    {
                        if (selectedValue=="0")
                            Form.AllowNegativeStock.IsEnabled = true;
                        else
                            Form.AllowNegativeStock.IsEnabled = false;
                    }

                });
            }
        }
        #endregion
        /// <summary>
        /// Keeps negative stock and batch numbers mutually exclusive. Ticking fails when stock lock
        /// quantities exist; unticking fails when negative stock exists. The revert is done in the
        /// message callback, so the box shows the new state until the message is closed.
        /// </summary>
        public void doAllowNegativeStock(object sender, EventArgs e)
        {
            if (Form.AllowNegativeStock.IsChecked)
            {
                //启用负库存，检查当前有无锁库数量
                bool flag = Service.checkGoodsStocksLockQty();
                if (flag)
                {
                    MessageBox.Show("因期初存在锁库数量，导致此配置启用失败！", ()=> { Form.AllowNegativeStock.IsChecked = false; });
                }
                else
                {
                    Form.ifusegoodsnumber.IsEnabled = false;
                }
            }
            else
            {
                bool flag = Service.GetGoodsStocksTotal();//查询是否存在负库存
                if (flag)
                {
                    MessageBox.Show("期初已存在负库存,不允许取消！", () => { Form.AllowNegativeStock.IsChecked = true; });
                }
                else
                {
                    Form.ifusegoodsnumber.IsEnabled = true;
                }
            }
        }

        #region 是否启用品牌
        /// <summary>
        /// 是否启用品牌强制应收
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doLanvatoType(object sender, EventArgs e)
        {
            // The server is asked only when the form state differs from the stored
            // SysData.useLanvatoType. Enabling is refused when the server answers 1. When
            // disabling, any non-zero answer keeps the box ticked, but only an answer of 1
            // produces the error message.
            bool cancheck = Form.ckLanvatoType.IsChecked;
            int ntype;
            if (!SysData.useLanvatoType && cancheck)//启用
            {
                ntype = Service.GetJudgeUseLanvatoTypeBillData(1);//品牌强制应收业务数据
                if (ntype == 1)
                {
                    Form.ckLanvatoType.IsChecked = false;
                    UIUtils.CheckError(true, "无法启用，POS终端管理已启用 前台挂往来功能 选项");

                }
            }
            else if (!cancheck && SysData.useLanvatoType)
            {
                ntype = Service.GetJudgeUseLanvatoTypeBillData(0);//品牌强制应收业务数据
                if (ntype != 0)
                {
                    Form.ckLanvatoType.IsChecked = true;
                    UIUtils.CheckError(ntype == 1, "客户/供货商 已启用品牌强制应收管理，无法取消！");
                }
                else
                    Form.ckLanvatoType.IsChecked = false;
            }

            // Visibility uses the value captured at the start, so it reflects the click even when
            // the box was reverted above.
            Form.HpUseLanvatoType.IsVisible = cancheck;
        }
        #endregion
        #region 是否启用效期至
        /// <summary>
        /// 是否启用效期至
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doIfUseValidDate(object sender, EventArgs e)
        {
            // Cleared on every change, so re-ticking after an allowed cancel drops the pending
            // invalidation of valid-date data.
            ifDoCacelValidDate = false;
            if (!Form.IfUseValidDate.IsChecked)
            {
                Service.GetCancelCheckLimit(3, result =>
                {
                    if (result == 1)
                    {
                        MessageBox.Show("因系统中已经录入了带有效期至的期初数据或业务草稿等导致无法取消，请自行删除数据后再作取消操作");
                        Form.IfUseValidDate.IsChecked = true;
                    }
                    else
                    {
                        // The flag is set before the follow-up step, so the invalidation runs at
                        // save time only if the user does not re-tick the box before saving.
                        ifDoCacelValidDate = true;
                        checkinvalidgoodsforbidsale();
                        MessageBox.Show("系统取消商品效期至管理后，如果涉及有近效期商品促销的促销政策，该政策将自动作废！请谨慎操作！");
                    }
                });
            }
            // When cancelling, the forbid-sale option follows only after the server allows the
            // cancel.
            else
                checkinvalidgoodsforbidsale();
        }

        /// <summary>
        /// The forbid-sale option depends on valid-date management; turning that off also clears
        /// forbid-sale.
        /// </summary>
        private void checkinvalidgoodsforbidsale()
        {
            if (Form.IfUseValidDate.IsChecked) Form.invalidgoodsforbidsale.IsEnabled = true;
            else
            {
                Form.invalidgoodsforbidsale.IsEnabled = false;
                Form.invalidgoodsforbidsale.IsChecked = false;
            }
        }
        #endregion
        /// <summary>
        /// Only ticking is checked, in two steps: the user confirms, then the server is asked. The
        /// server replies with an array holding a success flag and a message, and a failure unticks
        /// the box and shows the message. Declining the confirm also unticks; unticking needs no
        /// check.
        /// </summary>
        public void doChangeInnerStypesaleRalation(object sender, EventArgs e)
        {
            CheckBox ckb = (CheckBox)sender;
            if (ckb.IsChecked)
            {
                MessageBox.Confirm("勾选此选项则独立核算分支机构间只允许通过采购销售业务来完成商品交易\n\n且总账系统中辅助核算“分支机构”只能选择自身和由当前记账机构记账的非独立核算分支机构基本信息\n\n是否确定启用？",
                   result =>
                   {
                       if (result)
                       {
                           Service.StypeSaleralation(re =>
                           {
                               bool ck = (bool)re[0];
                               if (!ck)
                               {
                                   ckb.IsChecked = false;
                                   MessageBox.Show((string)re[1]);
                               }
                           }
  );
                       }
                       else
                       {
                           ckb.IsChecked = false;
                       }
                   });
            }

        }

        public void doMngcargospace(object sender, EventArgs e)
        {
            // Cargo management can be turned off only when the server reports no non-default cargo
            // types. Otherwise it is ticked again.
            if (!Convert.ToBoolean(Form.mngcargospace.IsChecked))
            {
                if (Service.isExistsCargoType() != 0)
                {
                    Form.mngcargospace.IsChecked = true;
                    UIUtils.CheckError(true, "系统中已经存在非默认货位的信息，不能取消，请确认！");
                }
            }
            // The conditional yields true or false, so useonshelves is enabled exactly when cargo
            // management is ticked, and it is also cleared when cargo management is off.
            Form.useonshelves.IsEnabled = Form.mngcargospace.IsChecked == true ? 1 == 1 : 1 == 0;
            Form.useonshelves.IsChecked = Form.mngcargospace.IsChecked == true ? Form.useonshelves.IsChecked : false;
        }
        #region 选择使用服务商品调整banner
        internal void SelectedSP(object sender, EventArgs e)
        {
            #region 关闭banner服务商品凭证模板
            // Unticking service products hides the template download button.
            if (!Form.useserviceproduct.IsChecked)
            {
                Form.downloadvoucher.IsVisible = false;
            }
            #endregion

            #region 打开banner服务商品凭证模板
            // With the accounting system in use, ticking service products shows the download
            // button and offers to export the default voucher template.
            if (SysData.isuseacsystem && Form.useserviceproduct.IsChecked)
            {
                Form.downloadvoucher.IsVisible = true;
                const string url = "~/HelpDoc/使用服务商品的单据凭证模板.xls";
                sfd = new System.Windows.Controls.SaveFileDialog();
                // The filter is built from the template's extension: ".xls" gives "*.xls| *.xls",
                // so the dialog offers only that file type.
                sfd.Filter = string.Format("*{0}| *{0}", System.IO.Path.GetExtension(url));
                MessageBoxConfirm.ConfirmOk("启用服务商品后，需要重新配置‘采购入库单、采购退货单、采购换货单、零售单、零售退货单、销售出库单、销售退货单、销售换货单’的凭证模板上服务商品对应的科目”，确定导出以上单据对应的默认凭证模板？", () =>
                    {
                        downloadFlag = false;
                        // downloadFlag is cleared before the dialog and set only when a file is
                        // chosen. The download below starts either way, and OnOpenReadCompleted
                        // discards the data when no file was chosen.
                        System.Nullable<bool> dialogResult = sfd.ShowDialog();
                        if (dialogResult.HasValue && dialogResult==true)
                        {
                            downloadFlag = true;
                        }
                        // The "~/" path is turned into a full address before the asynchronous
                        // read. The result arrives in OnOpenReadCompleted.
                        Uri uri = new Uri(Galbenia.Windows.Controls.BrowserUtils.ConvertUrl(url));
                        System.Net.WebClient proxy = new System.Net.WebClient();
                        proxy.OpenReadCompleted += new System.Net.OpenReadCompletedEventHandler(OnOpenReadCompleted);
                        proxy.OpenReadAsync(uri);
                    }); 
            }
            #endregion
        }

        void OnOpenReadCompleted(object sender, System.Net.OpenReadCompletedEventArgs e)
        {
            // A failed download shows the exception text. A cancelled one is ignored. Otherwise
            // the whole stream is read into a buffer sized from the stream length and closed.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.ToString());
            }
            else if (!e.Cancelled)
            {
                System.IO.Stream stream = e.Result;
                byte[] data = new byte[stream.Length];
                stream.Read(data, 0, data.Length);
                stream.Close();
                // downloadFlag is set only when a file was chosen for the current download.
                if (downloadFlag)
                {
                    System.IO.Stream sfdstream = sfd.OpenFile();
                    sfdstream.Write(data, 0, data.Length);
                    sfdstream.Flush();
                    sfdstream.Close();
                    MessageBox.Show("下载完成");
                }
            }
        }




        #endregion
        /// <summary>
        /// Applies only to the dropdowns whose index is 2. The password must be non-empty and have
        /// no leading or trailing whitespace, which is detected by comparing lengths: " abc" trims
        /// to 3 characters against 4. On failure, the box is cleared and focused before the error
        /// is raised. The method returns true once both checks have passed.
        /// </summary>
        private bool CheckPassword()
        {
            //最低售价
            string password1 = Form.lowsalepricepassword.Text;
            if (Form.drpLowSalePriceCheck.SelectedIndex == 2)
            {
                if (password1.Trim().Length != password1.Length)
                {
                    Form.lowsalepricepassword.Text = string.Empty;
                    Form.lowsalepricepassword.Focus();
                    UIUtils.CheckError(true, "最低售价控制口令前后不能含空格 请重新输入!");
                }
                if (string.IsNullOrEmpty(password1))
                {
                    Form.lowsalepricepassword.Text = string.Empty;
                    Form.lowsalepricepassword.Focus();
                    UIUtils.CheckError(true, "请输入最低售价控制口令！");
                }
            }
            //最高进价
            string password = Form.topbuypricepassword.Text;
            if (Form.drpTopBuyPriceCheck.SelectedIndex == 2)
            {
                if (password.Trim().Length != password.Length)
                {
                    Form.topbuypricepassword.Text = string.Empty;
                    Form.topbuypricepassword.Focus();
                    UIUtils.CheckError(true, "最高进价控制口令前后不能含空格 请重新输入!");
                }
                if (string.IsNullOrEmpty(password))
                {
                    Form.topbuypricepassword.Text = string.Empty;
                    Form.topbuypricepassword.Focus();
                    UIUtils.CheckError(true, "请输入最高进价控制口令!");
                }
            }
            return true;
        }
        /// <summary>
        /// Writes the tick state of the kz boxes back as comma-terminated Tag lists that
        /// BindVirtualStock can read. If kz1 has Tag X and kz3 has Tag Y and both are ticked,
        /// draftposting becomes "X," and virtualstockbilltype becomes "Y,". No ticks give "".
        /// </summary>
        private void SaveVirtualStock(IHashObject data)
        {
            string sSelectedText = "";
            string vsSelectedText = "";
            //记账单据默认勾选
            if (Form.kz1.IsChecked == true)
            {
                sSelectedText = sSelectedText + ((System.Windows.FrameworkElement)Form.kz1).Tag.ToString() + ",";
            }
            if (Form.kz2.IsChecked == true)
            {
                sSelectedText = sSelectedText + ((System.Windows.FrameworkElement)Form.kz2).Tag.ToString() + ",";
            }
            data["draftposting"] = sSelectedText;
            for (int i = 3; i <= kzCount; i++)
            {
                CheckBox ckb = Form.FindName("kz" + i) as CheckBox;
                if (ckb.IsChecked == true)
                {
                    vsSelectedText = vsSelectedText + ((System.Windows.FrameworkElement)ckb).Tag.ToString() + ",";
                }
            }
            data["virtualstockbilltype"] = vsSelectedText;
        }
        /// <summary>
        /// Before reading the form, this refuses manual costing (3) when the stored method is 0,
        /// produce date or valid date is on, and stock opening data exists. The dropdown is reset
        /// to the stored method and nothing is saved. onCostingChange applies the same rule at
        /// selection time.
        /// </summary>
        public void save(object sender, EventArgs e)
        {
            if (SysData.Costing == 0 && (Form.ifuseproducedate.IsChecked || Form.IfUseValidDate.IsChecked) && Form.costing.Value.ToString() == "3" && Service.GetGoodsStocksData())
            {
                Form.costing.SelectedIndex = SysData.Costing;
                MessageBox.Show("启用了生产日期、效期至，并且已经录入了库存期初，不能切换到手工指定！");
                return;
            }
            IHashObject data = Form.SaveData(false, true);
            data["flag"] = flag;
            SaveConfig(data);
        }
        private void SaveConfig(IHashObject data)
        {
            // Any costing other than 0 forces negative stock off in the saved data, whatever the
            // checkbox shows.
            if (Convert.ToInt32(data["costing"]) != 0)
                data["allownegativestock"] = 0;
            // The unit-rate and assistant-unit flags always follow the multi-unit checkbox.
            if (Form.doubleunit.IsChecked == true)
            {
                data["ifusepunitrate"] = true;
                data["ifusepassistantunit"] = true;
            }
            else
            {
                data["ifusepunitrate"] = false;
                data["ifusepassistantunit"] = false;
            }
            // usebillmoneydate is always sent as an empty string.
            data["usebillmoneydate"] = "";

            Boolean BtypeAllFlag = UserConfig.BtypeAll;

            #region 货位是否有变化
            // The opening costing and cargo-space values are sent together with the edited ones.
            data["hdcosting"] = hdcosting;
            data["hdmngcargospace"] = hdmngcargospace;
            #endregion


            // The same gridtype rule as setDegreeConfig, applied here to the gridtype in the saved
            // data: only 1 and 4 keep tax calculation on settlement bills.
            if (data.GetValue<int>("gridtype", 0) != 1 && data.GetValue<int>("gridtype", 0) != 4)
            {
                data["buybillcalculatetax"] = false;
                data["salebillcalculatetax"] = false;
            }


            // Each product search needs at least one ticked field. A null or empty array stops the
            // save with a message.
            object[] obj = data["filterptypecode"] as object[];
            UIUtils.CheckError(obj == null || obj.Length == 0, "商品编号检索时，必须保证至少勾选一项检索内容，请确认后再试！");

            object[] obj1 = data["filterptypename"] as object[];
            UIUtils.CheckError(obj1 == null || obj1.Length == 0, "商品名称检索时，必须保证至少勾选一项检索内容，请确认后再试！");

            #region 商品检索configBill_Filter

            // Each entry is followed by a comma, so ["a","b"] is stored as "a,b,". setDegreeConfig
            // drops the resulting empty entry when it reads the list back.
            StringBuilder sb = new StringBuilder();
            if (obj != null && obj.Length > 0)
            {
                for (int i = 0; i < obj.Length; i++)
                {
                    sb.Append(obj[i] + ",");
                }
            }
            data["bill_filterptypecode"] = sb.ToString();

            StringBuilder sb1 = new StringBuilder();
            if (obj1 != null && obj1.Length > 0)
            {
                for (int i = 0; i < obj1.Length; i++)
                {
                    sb1.Append(obj1[i] + ",");
                }
            }
            data["bill_filterptypename"] = sb1.ToString();

            #endregion

            data["billhead_id1"] = string.Join(",", this.showId1);
            data["billhead_id2"] = string.Join(",", this.showId2);
            #region 上机配置
            #region 上机导航
            data["setsysnavigation"] = Form.ckNav.IsChecked ? 1 : 0;
            data["setsyshomepage"] = Form.ckIndex.IsChecked ? 1 : 0;
            data["setsysdesktop"] = Form.ckOA.IsChecked ? 1 : 0;
            #endregion
            #region 成本核算法
            if (Convert.ToInt32(data["costing"]) != 0)
                data["allownegativestock"] = 0;
            #endregion

            #endregion

            #region 回访天数
            // A missing visit-days value counts as 0. The value must then lie between 0 and 200
            // inclusive, so 200 passes and 201 or -1 stops the save. A non-numeric string makes
            // Convert.ToDecimal throw.
            if (data["hfday"] == null)
            {
                data["hfday"] = "0";
            }
            UIUtils.CheckError((Convert.ToDecimal(data["hfday"])) < 0 || (Convert.ToDecimal(data["hfday"])) > 200, "请输入0~200之间的回访天数！");
            #endregion

            if (!CheckPassword())
                return;
            // The virtual-stock lists are added to the data only after the checks above have
            // passed.
            SaveVirtualStock(data);
            //打印预览样式
            bool oldprint =Form.oldprint.IsChecked;
            // The print-preview choice goes to the local user configuration and is saved
            // immediately, before the server call, so it persists even if the server save fails.
            Galbenia.Common.ConfigManager.UserConfig["UseBelnoRel"] = Form.oldprint.IsChecked;
            Galbenia.Common.ConfigManager.UserConfig.Save();

            // The inventory-type reset is requested after the local checks pass, before the
            // configuration save, and is not awaited.
            if (ifCancelInventoryType)
            {
                // ifCancelInventoryType is set only by the confirm dialog in
                // DoAccountingTypaChange and is cleared each time that handler runs.
                Service.AccountingTypaCancel();
            }
            Service.ShowWaiting(this.Form, "正在保存");
            // The follow-up steps run in the success callback, in order: serial cleanup, clearing
            // batch numbers when that option is off, invalidating valid-date data when flagged,
            // and saving the decimal-place settings.
            Service.Save(data, () =>
            {
                dealSerial();

                // Runs on every successful save while batch numbers are off, not only when the
                // option was just turned off.
                if (!Form.ifusegoodsnumber.IsChecked)
                {
                    Service.ClearPtypeUseGoodsNum();
                }

                #region 效期至
                if (ifDoCacelValidDate)
                {
                    Service.InvaildAllBuyIndateData();
                }
                #endregion
                SaveDigitConfiguration(data);
                MessageBox.Show("恭喜您，系统配置保存成功！\r\n\r\n再次进入系统时方可生效！");
            });
        }

        /// <summary>
        /// Compares the serial-relation state held in ServerContext with the checkbox. Any change
        /// clears the serial opening info and the relation data. The remaining steps run only when
        /// the relation has just been turned on.
        /// </summary>
        private void dealSerial()
        {
            bool oldSerialRelationState = Convert.ToBoolean(ServerContext["SerialRelationState"]);//原来序列号状态
            bool newSerialRelationState = Form.SerialRelation.IsChecked;//现在做的选择
            if (newSerialRelationState != oldSerialRelationState)
            {
                Service.ClearSerialInitInfo();
                Service.ClearSerialRelation();
            }
            // Cost prices are cleared only when the relation has just been enabled and the costing
            // method was 3 when the page opened but is now something else.
            if (Form.SerialRelation.IsChecked && ((costingInit == 3) && (Convert.ToInt32(Form.costing.Value) != 3)) && oldSerialRelationState != newSerialRelationState)
            {
                Service.ClearCostPrice();
            }
            //序列号关联状态改变清空借进序列号
            if (Form.mnglendserial.IsChecked && Form.SerialRelation.IsChecked && oldSerialRelationState != newSerialRelationState)
            {
                Service.ClearInitLendSerial();
            }
            // A newly enabled relation sends the current costing method and the produce-date,
            // batch-number and valid-date flags to the server to recalculate costs.
            if (Form.SerialRelation.IsChecked && oldSerialRelationState != newSerialRelationState)
            {
                Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject();
                data["costing"] = Form.costing.Value;
                data["ifuseproducedate"] = Form.ifuseproducedate.IsChecked;
                data["ifusegoodsnumber"] = Form.ifusegoodsnumber.IsChecked;
                data["ifusevaliddate"] = Form.IfUseValidDate.IsChecked;
                Service.ChangeCostAlgorithm(data);
            }
        }

        /// <summary>
        /// 保存数量、单价、金额、各种折扣保留的小数位
        /// </summary>
        /// <param name="data"></param>
        private void SaveDigitConfiguration(IHashObject data)
        {
            Carpa.Collections.IHashObject digitData = new Carpa.Collections.HashObject();
            digitData["qty"] = data["qty"];
            digitData["price"] = data["price"];
            digitData["total"] = data["total"];
            digitData["discount"] = data["discount"];
            digitData["tax"] = data["tax"];
            digitData["exchangeRate"] = data["exchangeRate"];
            digitData["percentage"] = data["percentage"];
            digitData["translateRate"] = data["translateRate"];
            digitData["qtyNumberFormat"] = data["qtyNumberFormat"];
            digitData["priceNumberFormat"] = data["priceNumberFormat"];
            digitData["totalNumberFormat"] = data["totalNumberFormat"];
            digitData["discountNumberFormat"] = data["discountNumberFormat"];
            digitData["taxNumberFormat"] = data["taxNumberFormat"];
            digitData["exchangeRateNumberFormat"] = data["exchangeRateNumberFormat"];
            digitData["percentageNumberFormat"] = data["percentageNumberFormat"];
            digitData["translateRateNumberFormat"] = data["translateRateNumberFormat"];
            Service.SaveDigitConfiguration(digitData);
        }

        /// <summary>
        /// Saves the data with only a success message, without the follow-up steps that SaveConfig
        /// runs.
        /// </summary>
        private void Save(IHashObject data)
        {
            Service.Save(data, delegate
            {
                MessageBox.Show("恭喜您，系统配置保存成功！\r\n\r\n再次进入系统时方可生效！");
            });
        }

        #region 保存自由项
        /// <summary>
        /// Only validates: free items can be turned off only when the server reports no product
        /// with free-item data. Otherwise the box is ticked again with an error.
        /// </summary>
        public void isfreeitemSave(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            IHashObject data1 = new Carpa.Collections.HashObject();
            data1["isfreeitem"] = data["isfreeitem"];
            //如果取消自由项，应判断系统里是否已经存在自由项的商品，如果有那么就应提示不能取消。
            if (!Convert.ToBoolean(data1["isfreeitem"]))
            {
                int count = Service.isExistsMorePTypeSelfData();
                if (count != 0)
                {
                    Form.isfreeitem.IsChecked = true;
                    UIUtils.CheckError(count >= 1, "系统里面有商品已经存在了自由项，不能取消，请确认！");
                }
            }
        }
        #endregion

        #region 保存多币种
        /// <summary>
        /// Only validates: multi-currency can be turned off only when the server reports no
        /// currency data. Otherwise the box is ticked again with an error.
        /// </summary>
        public void isforeigncurrencySave(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            IHashObject data1 = new Carpa.Collections.HashObject();
            data1["isforeigncurrency"] = data["isforeigncurrency"];
            //如果取消多币种，应判断系统里是否已经存在此笔业务，如果有那么就应提示不能取消。
            if (!Convert.ToBoolean(data1["isforeigncurrency"]))
            {
                int count = Service.isExistsMoreAcCurrency();
                if (count != 0)
                {
                    Form.isforeigncurrency.IsChecked = true;
                    UIUtils.CheckError(count >= 1, "系统里面已经存在了多币种信息，不能取消，请确认！");
                }
            }
        }
        #endregion

        #region 保存存货类型
        /// <summary>
        /// Unticking asks for confirmation. Confirming defers the server reset to save time through
        /// ifCancelInventoryType, and declining re-ticks the box. Ticking again clears the pending
        /// reset.
        /// </summary>
        internal void DoAccountingTypaChange(object sender, EventArgs e)
        {
            ifCancelInventoryType = false;
            if (!Form.AccountingType.IsChecked)
            {
                MessageBox.Confirm("取消后商品档案对应存货类型将会全部默认库存商品！",
                                    result =>
                                    {
                                        if (result)
                                        {
                                            ifCancelInventoryType = true;
                                        }
                                        else
                                        {
                                            Form.AccountingType.IsChecked = true;
                                        }
                                    });

            }
        }
        #endregion

        #region 保存多单位 Btype
        /// <summary>
        /// Turning multi-unit off is refused when products use units. Otherwise any rule set to
        /// value 3 falls back to the first item, and the entry at index 3 is removed from both
        /// lists. Turning it on appends a value-3 item to both lists, the same item doFormLoaded
        /// adds when multi-unit is already ticked.
        /// </summary>
        public void doubleunitSave(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            IHashObject data1 = new Carpa.Collections.HashObject();
            data1["doubleunit"] = data["doubleunit"];
            //如果取消多单位，应判断系统里是否已经存在多单位的商品，如果有那么就应提示不能取消。
            if (!Convert.ToBoolean(data1["doubleunit"]))
            {
                int count = Service.isExistsMorePTypeUnitsExt();
                if (count != 0)
                {
                    Form.doubleunit.IsChecked = true;
                    UIUtils.CheckError(true, "多单位已经被商品使用，不能取消！");
                }
                else
                {
                    //多单位停用后，取消下面设置
                    if (Form.salebasecalcurule.Value != null && Form.salebasecalcurule.Value.ToString() == "3")
                    {
                        Form.salebasecalcurule.SelectedIndex = 0;
                    }
                    if (Form.buybasecalcurule.Value != null && Form.buybasecalcurule.Value.ToString() == "3")
                    {
                        Form.buybasecalcurule.SelectedIndex = 0;
                    }
                    // RemoveAt(3) removes the fourth entry, which is where Add places the value-3
                    // item when each list holds three entries.
                    Form.salebasecalcurule.Items.RemoveAt(3);
                    Form.buybasecalcurule.Items.RemoveAt(3);
                }
            }
            else
            {
                Galbenia.Windows.Controls.ListItem item = new Galbenia.Windows.Controls.ListItem();
                item.Text = "基本单位单价";
                item.Value = 3;
                Form.salebasecalcurule.Items.Add(item);
                Form.buybasecalcurule.Items.Add(item);
            }
        }
        #endregion
        public void DoAssetChange(object sender, EventArgs e)
        {
            //先做一些基础判断：是否期初初始化，是否进销存开账，是否业务系统已开账
            bool stypeInitialed;
            //判断业务系统是否已开账
            stypeInitialed = Service.GetStypeInitialled();
            // When the business-system check reports false, the change is reverted after the
            // message by flipping between indexes 0 and 1, and the dropdown is made read-only, so
            // no further switch is possible on this page.
            if (!stypeInitialed)
            {
                DropDownEdit edit = (DropDownEdit)sender;
                int value = Convert.ToInt32(edit.Value);
                MessageBox.Show("业务系统已经开账，不允许此操作！",
                    () =>
                    {
                        if (value == 0)
                            edit.SelectedIndex = 1;
                        else
                            edit.SelectedIndex = 0;
                        edit.IsReadOnly = true;
                    });
                return;
            }

            //判断当前系统是否开账
            stypeInitialed = Service.GetAccountStypeIsUse();
            //判断当前是否有固定资产项目
            int assetsCardsCount = Service.GetAssetsCardsCount();
            // After opening, a return to index 0 is refused when the card count is 1, and the
            // selection is put back to 1.
            if (Form.assets.SelectedIndex == 0 && assetsCardsCount == 1 && stypeInitialed)
            {
                Form.assets.SelectedIndex = 1;
                UIUtils.CheckError(true, "当系统开账后，固定资产的管理模式不允许从卡片模式切换至项目模式!");
            }
            else
            {
                DropDownEdit edit = (DropDownEdit)sender;
                // The dropdown's Tag carries whether project management has been initialised. It
                // is passed on to the switch helpers.
                bool ifAssetsInit = Convert.ToBoolean(edit.Tag);
                int value = Convert.ToInt32(edit.Value);
                if (value == assetsIndex)
                    return;
                // Without the accounting system, the simpler helper performs the switch directly.
                if (!SysData.isuseacsystem)
                {
                    switchValideNonAc(edit, ifAssetsInit, value);
                    return;
                }

                //切换前先判断是否所有独立核算的分支机构的会计期间是否一致
                Service.isStypePeriodIdentical(result =>
                {
                    if (result)
                    {
                        //进项存分支机构启用卡片模块后，判断总账分支机构是否对应了固定资产项目
                        Service.IsExistsGDZCInit(Result =>
                        {
                            if (Result)
                            {
                                //总账分支机构对应固定资产项目，判断是否存在固定资产类型
                                Service.IsExistsAtypeId(res =>
                                {
                                    if (!res && SysData.IniCanModify == "F")
                                    {
                                        edit.SelectedIndex = 0;
                                        MessageBox.Show("因固定资产项目与会计科目无对应关系，无法切换！");
                                    }
                                    else
                                        switchValidate(edit, ifAssetsInit, value);
                                });
                              
                            }
                            else
                                switchValidate(edit, ifAssetsInit, value);

                        });
                    }
                    else
                    {
                        if (value == 1)
                            edit.SelectedIndex = 0;
                        else if (value == 0)
                            edit.SelectedIndex = 1;
                        UIUtils.CheckError(true, "切换只能是所有分支机构为同一期间才可进行\n请确定所有独立核算的分支机构是否在同一期间后再试");
                    
                    }
                }
                );
            }
        }

        /// <summary>
        /// 非进销存开账辅助用户切换模式
        /// 仅判断项目下否有资产卡片信息，若项目管理已初始化，且存在资产卡片，则无法切换至“卡片管理”
        /// </summary>
        /// <param name="edit"></param>
        /// <param name="ifAssetsInit">项目管理是否已初始化、若已初始化无法切换至卡片管理模式</param>
        /// <param name="value">目标切换值</param>
        private void switchValideNonAc(DropDownEdit edit, bool ifAssetsInit, int value)
        {
            //非独立核算模式下，会计期间一致
            if (value == 0)
            {
                //项目管理状态下，若固定资产项目已初始化，切存在单据、折旧报表等物流信息，则无法切换至卡片管理
                int count = Service.GetAssetsCardsCount();
                if (ifAssetsInit && count == 1)
                {
                    MessageBox.Show("固定资产已初始化，无法切换至“项目管理”");
                    edit.SelectedIndex = 1;
                    assetsIndex = edit.SelectedIndex;
                    return;
                }
            }
            bool res = Service.UpdateAccountsPeroid(value);
            if (res)
            {
                MessageBox.Show("切换成功！", () => { logoutFlag = true; });
            }
            else
            {
                MessageBox.Show("切换失败！", () => { Form.assets.SelectedIndex = value != 0 ? 0 : 1; });
            }
            assetsIndex = edit.SelectedIndex;
        }

        private void switchValidate(DropDownEdit edit, bool ifAssetsInit, int value)
        {
            // Four cases. First, card mode on an initialised business system: confirm, delete
            // project data, then check. Second, project mode while assets are not initialised:
            // confirm, then delete card data. Third, any other card target: warn and check, or
            // reset when there is no accounting system. Fourth, any other project target: allowed
            // unless initialised with cards.
            if (SysData.isuseacsystem && value == 1 && Service.isStypeInit())
            {
                ///如果从项目管理模式切换为卡片模式。如果进销存辅助开账之前的项目数据导入了，那么就判断是否是独立核算分支机构，
                ///如果是则就将对应的固定资产项目账版和对应的分支机构的总账科目账版期间修改为启用期间
                MessageBox.Confirm("您选择将使用卡片模式，本操作将清除项目期初数据，是否继续？",
                    flag =>
                    {
                        if (flag)
                        {
                            // Code 0 deletes the project opening data for the card direction. The
                            // project direction below passes 1.
                            Service.deleteInitData(0,r =>
                            {
                                if (r)
                                {
                                    Service.AssetsChangeCheck(delegate(System.Collections.IList list)
                                    {
                                        // The first list item holding only an info key is a plain
                                        // verdict: an empty info means success, and any other text
                                        // is shown as the refusal. A first item with more keys is
                                        // a detailed result, and list[1] must then supply the
                                        // table and table1 entries for the result page.
                                        var first = (Carpa.Collections.HashObject)list[0];
                                        if (first.Count == 1)
                                        {
                                            var info = first.GetValue<string>("info");
                                            if (!info.Equals(""))
                                            {
                                                MessageBox.Show(info);
                                                edit.SelectedIndex = 0;
                                            }
                                            else
                                            {
                                                MessageBox.Show("切换成功！", () =>
                                                {
                                                    // The stored asset mode is updated only after the
                                                    // success message is dismissed, while the selection
                                                    // and assetsIndex change immediately.
                                                    Service.UpdateSysDataAssets(1);

                                                });
                                                edit.SelectedIndex = 1;

                                                assetsIndex = edit.SelectedIndex;
                                                logoutFlag = true;
                                            }

                                        }
                                        else
                                        {
                                            MessageBox.Show(first.GetValue<string>("info"),
                                                delegate
                                                {
                                                    edit.SelectedIndex = 1;

                                                    var result =
                                                   CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(AssetsChangeResultAction), new object[0]);
                                                    result.PageParams = first;
                                                    result.PageParams["table"] = ((Carpa.Collections.HashObject)list[1])["table"];
                                                    result.PageParams["table1"] = ((Carpa.Collections.HashObject)list[1])["table1"];
                                                    result.ExecuteModal();
                                                });
                                        }

                                    });
                                }
                                else
                                {
                                    MessageBox.Show("切换失败");
                                    edit.SelectedIndex = 0;
                                }
                            }); 
                            
                        }
                        else
                        {
                            edit.SelectedIndex = 0;
                        }

                    }
                    );
            }
            else if (SysData.isuseacsystem && value == 0 && !Service.ifAssetsInit())
            {
                MessageBox.Confirm("您选择将使用项目模式，本操作将清除卡片的所有数据，是否继续？",
                    flag =>
                    {
                        if (flag)
                        {
                            Service.deleteInitData(1, result =>
                            {
                                if (result)
                                {
                                    MessageBox.Show("切换成功", () =>
                                    {
                                        Service.UpdateSysDataAssets(0);
                                    });
                                    edit.SelectedIndex = 0;
                                    assetsIndex = edit.SelectedIndex;
                                    logoutFlag = true;
                                }
                                else
                                {
                                    MessageBox.Show("切换失败");
                                    edit.SelectedIndex = 1;
                                }
                            });
                        }
                        else
                        {
                            edit.SelectedIndex = 1;
                        }
                    }
                    );
            }
            else if (value == 1)
            {
                if (SysData.isuseacsystem)
                {
                    MessageBox.Show("切换后固定资产信息将无法查询，请先将相关资料导出备查", delegate
                    {
                        Service.AssetsChangeCheck(delegate(System.Collections.IList list)
                        {
                            var first = (Carpa.Collections.HashObject)list[0];
                            if (first.Count == 1)
                            {
                                var info = first.GetValue<string>("info");
                                if (!info.Equals(""))
                                {
                                    MessageBox.Show(info);
                                    edit.SelectedIndex = 0;
                                }
                                else
                                {
                                    assetsIndex = edit.SelectedIndex;

                                    logoutFlag = true;
                                }
                            }
                            else
                            {
                                MessageBox.Show(first.GetValue<string>("info"), delegate
                                {
                                    edit.SelectedIndex = 0;
                                    var result =
                                    CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(AssetsChangeResultAction), new object[0]);
                                    result.PageParams = first;
                                    result.PageParams["table"] =
                                        ((Carpa.Collections.HashObject)list[1])["table"];
                                    result.PageParams["table1"] =
                                        ((Carpa.Collections.HashObject)list[1])["table1"];
                                    result.ExecuteModal();
                                });
                            }

                        });
                    });
                }
                else
                    edit.SelectedIndex = 0;
            }
            else
            {
                // Project mode is refused when assets are initialised and the card count is 1.
                // Otherwise it is accepted with only a warning and no server call.
                var assetsCardsCount = Service.GetAssetsCardsCount();
                if (ifAssetsInit && assetsCardsCount == 1)
                {
                    MessageBox.Show("固定资产已初始化且已存在卡片,无法切换至“项目管理”");
                    edit.SelectedIndex = 1;
                    return;
                }
                MessageBox.Show("切换后卡片信息将无法查询，请先将相关资料导出备查");
                assetsIndex = edit.SelectedIndex;
                logoutFlag = true;
            }
        }

        public void doSysmngserialChange(object sender, EventArgs e)
        {
            // The serial-relation option is usable only while serial management is ticked.
            bool value = (sender as CheckBox).IsChecked;
            Form.SerialRelation.IsEnabled = value;
        }

        #region 修改序列号管理信息
        internal void doSerialRelationChange(object sender, EventArgs e)
        {
            int count;
            // Ticking without serial management is undone silently. Otherwise it is refused when
            // serial records exist. Unticking is refused when serial records exist, and it also
            // clears and locks serialselstockcheck.
            if (((CheckBox)sender).IsChecked)
            {
                //启用
                if (!Form.Sysmngserial.IsChecked)
                {
                    Form.SerialRelation.IsChecked = false;
                }
                else
                {
                    count = Service.isExistsSerial();
                    if (count != 0)
                    {
                        Form.SerialRelation.IsChecked = false;
                        UIUtils.CheckError(true, "系统中已经存在启用了序列号管理商品，不能启用，请确认！");
                    }
                    Form.serialselstockcheck.IsEnabled = true;
                }
            }
            else
            {
                //取消
                count = Service.isExistsSerial();
                if (count != 0)
                {
                    Form.SerialRelation.IsChecked = true;
                    UIUtils.CheckError(true, "由于商品库存（含代销、维修仓库）或借欠库存、实物库存中存在序列号记录，不允许修改，请检查后重试！");
                }
                Form.serialselstockcheck.IsEnabled = false;
                Form.serialselstockcheck.IsChecked = false;
            }
        }
        #endregion
        #region 修改借欠管理模式
        public void doMngLendSerial(object sender, EventArgs e)
        {
            // Shows the explanation for the lend-validation mode just chosen.
            bool value = (sender as CheckBox).IsChecked;
            if (value)
            {
                Galbenia.Windows.Common.MessageBox.Show(lendSerialStr);
            }
            else
            {
                Galbenia.Windows.Common.MessageBox.Show(lendSerialStr1);
            }
        }
        #endregion

        #region 启用发票立账模式
        internal void doChangeIsInvoice(object sender, EventArgs e)
        {
            CheckBox c = (CheckBox)sender;
            // Ticking invoice mode locks the costing choice. Unticking asks the server. When
            // allowed, costing is unlocked unless IniCanModify is "F", and the appraisal bills are
            // deleted immediately, not at save. When refused, the box is ticked again.
            if (c.IsChecked)
            {
                Form.costing.IsEnabled = false;
            }
            else
            {
                Service.IsNotExistsAppraisalInfo(re =>
                    {
                        if (re)
                        {
                            if (SysData.IniCanModify != "F")
                                Form.costing.IsEnabled = true;
                            Service.DeleteAppraisalBill();

                        }
                        else
                        {
                            string str = "发票立账取消条件：系统中不能存在草稿或已过帐状态的【暂估入库/退货单、发出商品/退货单、采购暂估/销售发货开票、成本调价单（出库）】及对应6种期初单据数据！";
                            Galbenia.Windows.Common.MessageBox.Show(str);

                            c.IsChecked = true;
                        }
                    });

            }
        }
        #endregion
        #region 启用序列号混合管理
        public void doMngSerial(object sender, EventArgs e)
        {
            // The server is asked only when iniCanModify is "F". In any other state count stays 0,
            // so the change is accepted without a check.
            int count = 0;
            if ((sender as CheckBox).IsChecked)
            {
                if (SysData.iniCanModify =="F")
                {
                    count = Service.isExistsSerial();
                }
                if (count != 0)
                {
                    Form.Sysmngserial.IsChecked = false;
                    UIUtils.CheckError(true, "由于商品库存（含代销、维修仓库）或借欠库存、实物库存中存在序列号记录，不允许修改，请检查后重试！");
                }
            }
            else
            {
                // Serial management cannot be turned off while the serial-relation option is
                // ticked; the box is simply ticked again.
                if (Form.SerialRelation.IsChecked)
                {
                    Galbenia.Windows.Common.MessageBox.Show("请先取消对“序列号关联货位、自由项、批次批号”选项的勾选。");
                    Form.Sysmngserial.IsChecked = true;
                }
                else
                {
                    if (SysData.iniCanModify == "F")
                    {
                        count = Service.isExistsPtypeSerial();
                    }
                    if (count != 0)
                    {
                        Form.Sysmngserial.IsChecked = true;
                        UIUtils.CheckError(true, "系统中已经有商品启用了序列号管理，不能取消，请确认！");
                    }
                }
            }
        }
        #endregion

        public void doNotice2(object sender, EventArgs e)
        {
            // The second explanation opens only after the first is dismissed.
            MessageBox.Show(lendSerialStr, () => Galbenia.Windows.Common.MessageBox.Show(lendSerialStr1));
        }

        public void doNotice1(object sender, EventArgs e)
        {
            MessageBox.Show(serialStr, () => Galbenia.Windows.Common.MessageBox.Show(serialStr1));
        }

        /// <summary>
        /// The explanation texts shown by doNotice1 and doNotice2. doMngLendSerial also shows the
        /// two lend texts, one for each checkbox state.
        /// </summary>
        private static readonly string serialStr = "　　如果采用系统序列号严密管理模式，则可以在〖基本信息〗的〖商品档案〗里设置经营的具体商品是否进行“强制序列号管理”。\n"
                                                 + "若商品选用序列号强制管理，则系统要求该商品有一个与之对应的序列号，通过序列号跟踪可以查询该商品的经营流程。\n\n"
                                                 + "　　此选项特点是对于要求序列号管理的商品，在经营行为中的每一个流程都要求序列号管理，对于不特别需要序列号管理的商品，\n如果选中了，操作过程中比较繁锁。\n\n"
                                                 + "　　请慎重考虑，一旦设置了此选项，开账之后将不能进行修改。";
        private static readonly string serialStr1 = "　　如果不采用系统序列号严密管理模式，则系统对于任何商品的序列号均不作要求，也不能通过序列号跟踪来对某个商品经营流程。\n\n"
                                                    + "　　此选项特点是不需要序列号管理，操作中比较方便快捷。\n\n"
                                                    + "　　请慎重考虑，一旦设置了此选项，开账之后将不能进行修改。";
        private static readonly string lendSerialStr = "借欠单据若录入序列号，与其他物流单据不同，走的是账外库存。\n"
                                                 + "若采用序列号借欠出入库校验模式，则在做借欠单据时，需要检测库存中的序列号状态。\n"
                                                 + "\n"
                                                 + "1、借进单录入序列号，会判断该序列号是否在库存中存在，若存在则不允许借进入库；\n"
                                                 + "2、将某一序列号进行入库处理，若该序列号曾做过借进，则需要先将该序列号做借进\n      还出，其他物流入库单据才能将其入库,或者直接做借进转采购,将借进序列号转为库存中\n"
                                                 + "3、将某一序列号进行出库处理，若该序列号曾做过借出，则需要先将该序列号做借出\n      还回，其他物流出库单据才能将其出库,或者直接做借出转销售,将借出序列号转为正常销售出库\n\n"
                                                 + "　　此选项特点是对借欠流程中的序列号与实际仓库中的序列号状态紧密关联，严格控制。\n\n"
                                                 + "　　请慎重考虑，一旦设置了此选项，开账之后将不能进行修改！";
        private static readonly string lendSerialStr1 = "\u3000\u3000如果不采用序列号借欠出入库校验模式，除了借出时必须选择库存中的序列号外，\n其他的借欠流程中的序列号，都将按账外库存的模式进行处理，不受实际仓库中的序\n列号状态限制！\n\n"
                                                    + "\u3000\u3000请慎重考虑，一旦设置了此选项，开账之后将不能进行修改！";

        /// <summary>
        /// 成本核算方式切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void onCostingChange(object sender, EventArgs e)
        {
            int selectedValue = Convert.ToInt32((sender as RadioButtonList).Value);
            // Selecting the current method does nothing, which also makes the reverts below
            // through SelectedIndex harmless.
            if (selectedValue == costing)
                return;
            // The delivery cost-calculation panel is shown only under method 0, and then only
            // while usepostrans is ticked. The panel change happens before the checks below, so it
            // stays even when a check reverts the selection.
            if (selectedValue != 0)
            {
                Form.costdeliverycancalbillPanel.IsVisible = false;
                Form.costdeliverycancalbill.IsChecked = false;
            }
            else
            {
                Form.costdeliverycancalbillPanel.IsVisible = Form.usepostrans.IsChecked;

            }
            // Moving from method 0 or 3 to 1 or 2 needs produce date, batch numbers and valid date
            // all off. For example, hdcosting 0, target 1 and batch numbers ticked resets the
            // selection to SysData.Costing.
            if ((hdcosting == 0 || hdcosting == 3) && (selectedValue == 1 || selectedValue == 2) && (Form.ifuseproducedate.IsChecked || Form.ifusegoodsnumber.IsChecked || Form.IfUseValidDate.IsChecked))
            {
                Form.costing.SelectedIndex = SysData.Costing;
                MessageBox.Show("从【移动加权/手工指定】切换到【先进先出/后进先出】成本核算法必须先取消生产日期/批号/效期至");
                return;
            }
            
            if (SysData.Costing == 0 && (Form.ifuseproducedate.IsChecked || Form.IfUseValidDate.IsChecked) && selectedValue == 3 && Service.GetGoodsStocksData())
            {
                Form.costing.SelectedIndex = SysData.Costing;
                MessageBox.Show("启用了生产日期、效期至，并且已经录入了库存期初，不能切换到手工指定！");
                return;
            }
            // Negative stock blocks a switch only when the current method is 0. The selection
            // index is reset to costing, which relies on index and value matching from 0 to 3.
            if (costing == 0 && Service.GetGoodsStocksTotal())
            {
                MessageBox.Show("系统存在库存为负的商品，不能切换到其他成本算法");
                (sender as RadioButtonList).SelectedIndex = costing;
            }
            else
            {
                #region 调整成本核算方式
                // Names for methods 0 to 3, used to build the confirmation text.
                Dictionary<int, string> dic = new Dictionary<int, string>();
                dic.Add(0, "移动加权平均");
                dic.Add(1, "先进先出");
                dic.Add(2, "后进先出");
                dic.Add(3, "手工指定");
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("请确定是否需要从【{0}成本核算法】切换到【{1}成本核算法】？\n", dic[costing], dic[selectedValue]));
                sb.Append("系统会根据您所选择的成本核算法立即调整当前已存在的期初数据。\n请注意：该过程不可逆！请确定是否切换？");
                MessageBox.Confirm(sb.ToString(), result =>
                {
                    if (result)
                    {
                        bool ifusegoodsnumber = false;
                        ifusegoodsnumber = Form.ifusegoodsnumber.IsChecked;
                        // The first confirmed switch restores the batch-number box from the server
                        // settings, where "1" means ticked, before the branches below change it.
                        if (count == 0)
                        {
                            IHashObject sysSettings = ServerContext["sysSettings"] as IHashObject;
                            Form.ifusegoodsnumber.IsChecked = sysSettings.GetValue<string>("ifusegoodsnumber", "") == "1" ? true : false;
                            ifusegoodsnumber = Form.ifusegoodsnumber.IsChecked;
                            count++;
                        }
                        // Method 3 keeps the date and batch options usable and locks negative
                        // stock, the cost-price options, bill-date costing and invoice mode.
                        // Method 0 re-enables them. Methods 1 and 2 clear and lock the date, batch
                        // and invoice options.
                        if (selectedValue == 3)
                        {
                            Form.ifuseproducedate.IsEnabled = true;
                            Form.ifusegoodsnumber.IsEnabled = true;
                            Form.IfUseValidDate.IsEnabled = true;
                            Form.Sysmngserial.IsEnabled = true;
                            Form.AllowNegativeStock.IsChecked = false;
                            Form.AllowNegativeStock.IsEnabled = false;
                            Form.allowtbbillcostprice.IsEnabled = false;
                            Form.allowczbillcostprice.IsEnabled = false;
                            Form.countcostbybilldate.IsEnabled = false;
                            Form.isinvoice.IsChecked = false;
                            Form.isinvoice.IsEnabled = false;
                        }
                        else if (selectedValue == 0)
                        {
                            Form.ifuseproducedate.IsEnabled = true;
                            Form.ifusegoodsnumber.IsEnabled = true;
                            Form.IfUseValidDate.IsEnabled = true;
                            Form.invalidgoodsforbidsale.IsVisible = true;
                            Form.invalidgoodsforbidsale.IsEnabled = true;
                            Form.costpricechange.IsEnabled = true;
                            Form.allowtbbillcostprice.IsEnabled = true;
                            Form.allowczbillcostprice.IsEnabled = true;
                            Form.countcostbybilldate.IsEnabled = true;
                            Form.AllowNegativeStock.IsChecked = false;
                            Form.AllowNegativeStock.IsEnabled = true;
                            Form.isinvoice.IsEnabled = true;
                        }
                        else
                        {
                            Form.ifuseproducedate.IsChecked = false;
                            Form.ifuseproducedate.IsEnabled = false;
                            Form.IfUseValidDate.IsChecked = false;
                            Form.IfUseValidDate.IsEnabled = false;
                            Form.invalidgoodsforbidsale.IsVisible = false;
                            Form.invalidgoodsforbidsale.IsEnabled = false;
                            Form.ifusegoodsnumber.IsChecked = false;
                            Form.ifusegoodsnumber.IsEnabled = false;
                            Form.costpricechange.IsEnabled = false;
                            Form.allowtbbillcostprice.IsEnabled = false;
                            Form.allowczbillcostprice.IsEnabled = false;
                            Form.countcostbybilldate.IsEnabled = true;
                            Form.countcostbybilldate.IsChecked = false;
                            Form.isinvoice.IsChecked = false;
                            Form.isinvoice.IsEnabled = false;
                            Form.AllowNegativeStock.IsChecked = false;
                            Form.AllowNegativeStock.IsEnabled = false;
                        }
                        // Edition "1" hides forbid-sale, and every other edition shows it,
                        // overriding what the branches above set.
                        if (SysData.Edition == "1")
                        {
                            Form.invalidgoodsforbidsale.IsVisible = false;
                            Form.invalidgoodsforbidsale.IsEnabled = false;
                        }
                        else
                        {
                            Form.invalidgoodsforbidsale.IsVisible = true;
                            Form.invalidgoodsforbidsale.IsEnabled = true;
                        }
                        // When canModify is false, batch numbers are locked and costing is not
                        // updated. Later selections are then still compared with the old method.
                        if (!(bool)ServerContext["canModify"])
                        {
                            Form.ifusegoodsnumber.IsEnabled = false;
                        }
                        else
                        {
                            if (selectedValue == 3)
                            {
                                Form.ifusegoodsnumber.IsEnabled = true;
                                Form.ifusegoodsnumber.IsChecked = ifusegoodsnumber;
                            }
                            else if (selectedValue == 0)
                            {
                                if (!Form.PosStart.IsChecked)
                                {
                                    Form.ifusegoodsnumber.IsEnabled = true;
                                    Form.ifusegoodsnumber.IsChecked = ifusegoodsnumber;
                                }
                            }
                            // Any method other than 0 clears and locks bill-date costing.
                            // RaiseChange fires that checkbox's change handling after the untick.
                            if (selectedValue != 0)
                            {
                                Form.countcostbybilldate.IsChecked = false;
                                Form.countcostbybilldate.IsEnabled = false;
                                Form.countcostbybilldate.RaiseChange();
                            }
                            costing = selectedValue;
                        }
                    }
                    else
                    {
                        (sender as RadioButtonList).SelectedIndex = costing;
                    }

                });
                #endregion
            }
        }

        #region 启用收付款单按商品结算后，允许收付款单按成本价生成的单据收付款金额大于单据结算金额
        internal void allowtbbillcostprice(object sender, EventArgs e)
        {
            // The cost-price option cannot be unticked while the stored gather-money setting is
            // on. This is the reverse of the check in changeCheck.
            if (!Form.allowtbbillcostprice.IsChecked)
            {
                if (UserConfig.gatherbillmoneynotgtcomplete)
                {
                    MessageBox.Show("已勾选收付款单收付款金额不能大于单据结算金额,不能取消！");
                    Form.allowtbbillcostprice.IsChecked = true;
                }
            }
        }
        #endregion
        #region 按单据日期计算成本
        internal void doCountcostbybilldate(object sender, EventArgs e)
        {
            // Bill-date costing and cost price change exclude each other. Unticking bill-date
            // costing unlocks cost price change without ticking it.
            if (Form.countcostbybilldate.IsChecked)
            {
                Form.costpricechange.IsChecked = false;
                Form.costpricechange.IsEnabled = false;
            }
            else
            {
                Form.costpricechange.IsEnabled = true;
            }
        }
        #endregion
        #region 启用业务与财务独立开账下成本独立核算

        internal void doChangeIndependentoutprice(object sender,EventArgs e)
        {
            //取消【成本按组织独立运算及出库】，判断所有单据是否已完成业财一体单据的凭证，若单据只生成其中一半凭证则不允许取消，需提示：单据编号【】生成的凭证不完整，请生成另一半或删除现有的凭证。
            if (!Form.independentoutprice.IsChecked)
            {
                // An empty string from the server allows the cancel. Any other string names the
                // bills with incomplete vouchers, and the box is ticked again with that text in
                // brackets.
                string strjson = Service.ChangeIndependentOutPrice();
                if (strjson != "")
                {
                    Form.independentoutprice.IsChecked = true;
                    Galbenia.Windows.Common.MessageBox.Show("【" + strjson + "】" + "单据生成的凭证不完整，请生成另一半或删除现有的凭证！");
                }
            }
        }
        #endregion
        #region 小数位数修改校验
        internal void onchange(object sender, EventArgs e)
        {
            Galbenia.Windows.Controls.SpinEdit spin = (Galbenia.Windows.Controls.SpinEdit)sender;
            // An increase, or an equal value, saves the whole configuration at once through save.
            // A decrease is checked by the server, and the spin's Tag counts the decreases.
            if (Convert.ToInt32(spin.Text) >= Convert.ToInt32(spin.OldValue))
            {
                //提交表单，保存启用信息
                save(sender, e);
            }
            else
            {
                // A missing Tag counts as 1. The server check runs for every decrease, although
                // some branches below revert without using it.
                int ntag = spin.Tag == null ? 1 : Convert.ToInt32(spin.Tag);
                Carpa.Collections.IHashObject result = Service.CheckIsChangeDigit();
                // Keyboard input always applies the server verdict and reverts with a message when
                // it is false.
                if (spin.IsKeyPress)
                {
                    if (!result.GetValue<bool>("result"))
                    {
                        Galbenia.Windows.Common.MessageBox.Show(result.GetValue<string>("msg"));
                        spin.Text = spin.OldValue.ToString();
                    }
                }
                else
                {
                    // For the quantity spin, odd counts apply the server verdict and even counts
                    // revert silently: 1 checks, 2 reverts, 3 checks.
                    if (spin.Name == "qty")
                    {
                        if (ntag % 2 != 0)
                        {
                            if (!result.GetValue<bool>("result"))
                            {
                                Galbenia.Windows.Common.MessageBox.Show(result.GetValue<string>("msg"));
                                spin.Text = spin.OldValue.ToString();
                            }
                        }
                        else
                        {
                            spin.Text = spin.OldValue.ToString();
                        }
                    }
                    else
                    {
                        // For other spins, count 1 and even counts apply the server verdict, while
                        // odd counts from 3 up revert silently: 1 checks, 2 checks, 3 reverts, 4
                        // checks.
                        if (ntag == 1)
                        {
                            if (!result.GetValue<bool>("result"))
                            {
                                Galbenia.Windows.Common.MessageBox.Show(result.GetValue<string>("msg"));
                                spin.Text = spin.OldValue.ToString();
                            }
                        }
                        else
                        {
                            if (ntag % 2 == 0)
                            {
                                if (!result.GetValue<bool>("result"))
                                {
                                    Galbenia.Windows.Common.MessageBox.Show(result.GetValue<string>("msg"));
                                    spin.Text = spin.OldValue.ToString();
                                }
                            }
                            else
                            {
                                spin.Text = spin.OldValue.ToString();
                            }
                            
                        }
                    }
                }
                // The counter advances after every decrease, including keyboard ones. Increases
                // leave it unchanged.
                ntag++;
                spin.Tag = ntag;
            }

        }
        #endregion


        #region 数值校验
        public void DoValidate(object sender, ValidateEventArgs e)
        {
            // An empty field passes. Otherwise the value must be above 0 and at most 1, so 0.5 and
            // 1 pass while 0 and 1.2 fail.
            if ((sender as Galbenia.Windows.Controls.NumberEdit).Text != string.Empty)
            {
                decimal value = Convert.ToDecimal((sender as Galbenia.Windows.Controls.NumberEdit).Value);
                if (value <= 0 || value > 1)
                {
                    e.Message = "请输入0～1之间的数据！";
                    e.Result = false;
                }
            }
        }
        #endregion

        internal void dopaymenforbill(object sender, EventArgs e)
        {
            // Bill-based settlement can be ticked only when the server check passes. Otherwise it
            // is unticked with a message.
            if (Form.paymenforbill.IsChecked)
            {
                bool flag = Service.paymenforbillCheck();
                if (!flag)
                {
                    Galbenia.Windows.Common.MessageBox.Show("不能存在未按单结算的（草稿及已经过账状态的）收付款单");
                    Form.paymenforbill.IsChecked = false;
                }
            }
        }

        #region 启用按商品结算的收付款
        internal void dopaymentforptype(object sender, EventArgs e)
        {
            cotrolpayment();
        }
        #endregion


        internal void doClickBillGroup(object sender, EventArgs e)
        {
            CheckBox ckb = sender as CheckBox;
            // Enables the three group toggles with the master box. The individual field
            // availability set by setBillGroupIsEnabled is not recomputed here.
            Form.ckBuyBillGroup.IsEnabled = ckb.IsChecked;
            Form.ckSaleBillGroup.IsEnabled = ckb.IsChecked;
            Form.ckStockBillGroup.IsEnabled = ckb.IsChecked;
        }


        internal void doClickbillgroup(object sender, EventArgs e)
        {
            CheckBox ckb = sender as CheckBox;

            #region buybillgroup
            // Routes by the DataField prefix. Each warehouse box controls its cargo-space box, and
            // the stock unit box controls the stock price box. Turning a controlling box off also
            // clears its dependent box.
            if (ckb.DataField.Contains("buybillgroup"))
            {
                if (ckb.DataField == "buybillgroup_ktypeid")
                {
                    if (!ckb.IsChecked)
                    {
                        Form.buybillgroup_mngcargospace.IsChecked = false;
                        Form.buybillgroup_mngcargospace.IsEnabled = false;
                    }
                    else Form.buybillgroup_mngcargospace.IsEnabled = true;
                }
            }
            #endregion
            #region salebillgroup
            else if (ckb.DataField.Contains("salebillgroup"))
            {
                if (ckb.DataField == "salebillgroup_ktypeid")
                {
                    if (!ckb.IsChecked)
                    {
                        Form.salebillgroup_mngcargospace.IsChecked = false;
                        Form.salebillgroup_mngcargospace.IsEnabled = false;
                    }
                    else Form.salebillgroup_mngcargospace.IsEnabled = true;
                }
            }
            #endregion
            #region stockbillgroup
            else if (ckb.DataField.Contains("stockbillgroup"))
            {
                //其他出库仓库启用，且货位管理必须启用
                if (ckb.DataField == "stockbillgroup_outktypeid")
                {
                    if (!ckb.IsChecked)
                    {
                        Form.stockbillgroup_outmngcargospace.IsChecked = false;
                        Form.stockbillgroup_outmngcargospace.IsEnabled = false;
                    }
                    else Form.stockbillgroup_outmngcargospace.IsEnabled = true;
                }
                //其他入库仓库启用，且货位管理必须启用
                if (ckb.DataField == "stockbillgroup_inktypeid")
                {
                    if (!ckb.IsChecked)
                    {
                        Form.stockbillgroup_inmngcargospace.IsChecked = false;
                        Form.stockbillgroup_inmngcargospace.IsEnabled = false;
                    }
                    else Form.stockbillgroup_inmngcargospace.IsEnabled = true;
                }
                if ((ckb.DataField == "stockbillgroup_unit"))
                {
                    if (!ckb.IsChecked)
                    {
                        Form.stockbillgroup_price.IsChecked = false;
                        Form.stockbillgroup_price.IsEnabled = false;
                    }
                    else Form.stockbillgroup_price.IsEnabled = true;
                }
            }
            #endregion
        }
        #region 启用最低售价
        public void doLowSalePriceCheckChange(object sender, EventArgs e)
        {
            // Index 2 needs a password, which CheckPassword validates at save. Any other index
            // clears and locks the password box.
            if (Form.drpLowSalePriceCheck.SelectedIndex == 2) Form.lowsalepricepassword.IsEnabled = true;
            else
            {
                Form.lowsalepricepassword.Text = string.Empty;
                Form.lowsalepricepassword.IsEnabled = false;
            }

        }
        #endregion
        #region 启用最高进价
        public void doTopBuyPriceCheckChange(object sender, EventArgs e)
        {
            if (Form.drpTopBuyPriceCheck.SelectedIndex == 2) Form.topbuypricepassword.IsEnabled = true;
            else
            {
                Form.topbuypricepassword.Text = string.Empty;
                Form.topbuypricepassword.IsEnabled = false;
            }

        }
        #endregion


        #region 销售订单转销售单
        internal void allowautocreatsaleonchange(object sender, EventArgs e)
        {
            AllowAutoCreatSale();
        }

        private void AllowAutoCreatSale()
        {
            // The item option and the pass option follow the automatic-creation box. Only the pass
            // option is also cleared when that box is off.
            bool ischeck = Form.allowautocreatsale.IsChecked;
            Form.allowautocreatsaleitem.IsEnabled = ischeck;
            Form.ckSaleOrderBillToPreOrGathBill_Pass.IsEnabled = ischeck;
            if (!ischeck) Form.ckSaleOrderBillToPreOrGathBill_Pass.IsChecked = false;
        }
        #endregion
        #region 组合品订单转单据

        internal void allowautocreatcombinchange(object sender, EventArgs e)
        {
            AllowAutoCreatCombin();
        }

        private void AllowAutoCreatCombin()
        {
            bool ischeck = Form.allowautocreatcombin.IsChecked;
            Form.allowautocreatcombinitem.IsEnabled = ischeck;
            Form.ckPTCombinOrderBillToPreOrGathBill_Pass.IsEnabled = ischeck;
            if (!ischeck)
            {
                Form.ckPTCombinOrderBillToPreOrGathBill_Pass.IsChecked = false;
            }
        }

        #region 启用订单转单据审核控制销售订单
        public void Doordertosalebillaudit(object sender, EventArgs e)
        {
            Docontrolsaleqty();
        }

        private void Docontrolsaleqty()
        {
            // The quantity-control option is usable only while checksaleqty is ticked.
            Form.controlsaleqty.IsEnabled = Form.checksaleqty.IsChecked;
        }
        #endregion

        #endregion


        #region 启用组合品模式
        internal void doChangecombinationproduct(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            IHashObject data1 = new Carpa.Collections.HashObject();
            data1["combinationproduct"] = data["combinationproduct"];
            //如果取消组合品商品，应判断系统里是否已经存在组合品商品，如果有那么就应提示不能取消。
            if (!Convert.ToBoolean(data1["combinationproduct"]))
            {
                // Combination mode can be turned off only when the server reports no combination
                // products or templates. Otherwise it is ticked again.
                int count = Service.isExistsMoreCombination();
                if (count != 0)
                {
                    Form.combinationproduct.IsChecked = true;
                    UIUtils.CheckError(true, "系统中已经存在组合品商品或者组合品商品模版，请确认！");
                }
            }
        }
        #endregion

        public void doChangePosState(object sender, EventArgs e)
        {
            CheckBox ck = (CheckBox)sender;
            // The POS solution cannot be ticked while barcode combination is on. Unticking it
            // unlocks barcode combination unless the electronic scale is in use. Batch numbers are
            // then locked when negative stock is on or the costing index is 1 or 2.
            if (ck.IsChecked && Form.ifuseentrycodeext.IsChecked)
            {
                MessageBox.Show("系统只支持在【未启用条码组合管理】的情况下启用零售解决方案！");
                ck.IsChecked = false;
            }
            else
            {
                if (!ck.IsChecked)
                {
                    if(Form.userelectronweigh.IsChecked)
                        Form.ifuseentrycodeext.IsEnabled = false;
                    else
                        Form.ifuseentrycodeext.IsEnabled = true;
                    if (Form.AllowNegativeStock.IsChecked || Form.costing.SelectedIndex == 1 || Form.costing.SelectedIndex == 2)
                        Form.ifusegoodsnumber.IsEnabled = false; 
                }
            }
        }

        public void douserelectronweigh(object sender, EventArgs e)
        {
            CheckBox ck = sender as CheckBox;
            // The electronic scale cannot be ticked while barcode combination is on.
            if (ck.IsChecked && Form.ifuseentrycodeext.IsChecked)
            {
                MessageBox.Show("系统只支持在【未启用条码组合管理】的情况下使用电子秤！");
                ck.IsChecked = false;
            }
        }

        #region 启用采购订单转采购单
        internal void allowautocreatbuyonchange(object sender, EventArgs e)
        {
            AllowAutoCreatBuy();
        }

        private void AllowAutoCreatBuy()
        {
            // Purchase counterpart of AllowAutoCreatSale: the sub-options follow the box, and the
            // pass option is also cleared when it is off.
            bool ischeck = Form.allowautocreatbuy.IsChecked;
            Form.allowautocreatbuyitem.IsEnabled = ischeck;
            Form.ckBuyOrderBillToPreOrGathBill_Pass.IsEnabled = ischeck;
            if (!ischeck) Form.ckBuyOrderBillToPreOrGathBill_Pass.IsChecked = false;
        }

        #region 启用订单转单据审核控制
        public void Doordertobuybillaudit(object sender, EventArgs e)
        {
            Docontrolbuyqty();
        }

        private void Docontrolbuyqty()
        {
            // The purchase quantity-control option is usable only while checkbuyqty is ticked.
            Form.controlbuyqty.IsEnabled = Form.checkbuyqty.IsChecked;
        }
        #endregion

        #endregion

        
        internal void ControlPriceCheck(object sender, EventArgs e)
        {
            ControlPirceIsEnable();
        }
        
        private void ControlPirceIsEnable()
        {
            // The price check is usable only when the allocation cost-price setting equals 2.
            if(Convert.ToInt32(Form.ifusepallotcostprice.Value)==2)
                Form.checkPrice.IsEnabled = true;
            else
                Form.checkPrice.IsEnabled = false;
        }

        internal void doChangePickGoods(object sender, EventArgs e)
        {
            
        }

        internal void doChangeUsetransport(object sender, EventArgs e)
        {
            
        }

        internal void doChangeisphysicalsstock(object sender, EventArgs e)
        {
            bool cancheck = Form.isphysicalsstock.IsChecked;
            // Unticking asks for confirmation. Confirming deletes the physical-stock opening data
            // on the server immediately. A failed delete ticks the box again. The five dependent
            // boxes take the click-time value, false, once the server answers.
            if (!cancheck)
            {
                MessageBox.Confirm("取消该选项，将清除实物库存期初库存，如果已有实物库存草稿单据，也会一并清除！该过程不可逆，点击系统配置下的“确定”按钮将执行清除操作，请慎重选择！！",
                                    result =>
                                    {
                                        if (result)
                                        {
                                            Service.DeletePhysicalsStockData(
                                                re =>
                                                {
                                                    if (!re)
                                                    {
                                                        Form.isphysicalsstock.IsChecked = true;
                                                        UIUtils.CheckError(!re, "删除期初数据失败");
                                                    }
                                                    Form.physicalsstocknegativestock.IsEnabled = cancheck;
                                                    Form.quotebillinstock.IsEnabled = cancheck;
                                                    Form.quotebilloutstock.IsEnabled = cancheck;
                                                    Form.isgreaterquotebillinstock.IsEnabled = cancheck;
                                                    Form.isgreaterquotebilloutstock.IsEnabled = cancheck;
                        
                                                });
                                        }
                                        else
                                        {
                                            Form.isphysicalsstock.IsChecked = true;
                                        }

                                    });

            }
            else
            {
                // Ticking unlocks the five dependent physical-stock options.
                Form.physicalsstocknegativestock.IsEnabled = cancheck;
                Form.quotebillinstock.IsEnabled = cancheck;
                Form.quotebilloutstock.IsEnabled = cancheck;
                Form.isgreaterquotebillinstock.IsEnabled = cancheck;
                Form.isgreaterquotebilloutstock.IsEnabled = cancheck;
            }
        }

        internal void doPosTrans(object sender, EventArgs e)
        {
            // The server receives the requested state and replies with an array holding an allowed
            // flag and a message. A refusal always leaves the box ticked. An allowed change
            // updates the delivery cost panel under method 0, and unticking also clears its
            // option.
            Service.IsExistsDeliveryBill(Form.usepostrans.IsChecked, re =>
            {
                bool res = (bool)re[0];
                if (!res)
                {
                    MessageBox.Show((string)re[1]);
                    Form.usepostrans.IsChecked = true;
                }
                else if (res && !Form.usepostrans.IsChecked)
                {
                    Form.usepostrans.IsChecked = false;

                    if (Form.costing.Value.ToString() == "0")
                    {
                        Form.costdeliverycancalbillPanel.IsVisible = Form.usepostrans.IsChecked;
                        if (!Form.usepostrans.IsChecked)
                        {
                            Form.costdeliverycancalbill.IsChecked = false;
                        }
                    }
                }
                else if (res && Form.usepostrans.IsChecked)
                {
                    Form.usepostrans.IsChecked = true;
                    if (Form.costing.Value.ToString() == "0")
                    {
                        Form.costdeliverycancalbillPanel.IsVisible = Form.usepostrans.IsChecked;
                    }
                }

            });
        }

        public void doChangeVirtualStock(object sender, EventArgs e)
        {
            // Forwards the virtual-stock checkbox state to IsCheckVirtualStock.
            if (Form.isVirtualStock.IsChecked)
                IsCheckVirtualStock(true);
            else
                IsCheckVirtualStock(false);
        }
        private void IsCheckVirtualStock(bool isCheck)
        {
            // Enables or disables kz1 through kzCount together. Disabling also unticks every box,
            // so switching virtual stock off loses all chosen bill types.
            for (int i = 1; i <= kzCount; i++)
            {
                Control ctrl = Form.FindName("kz" + i) as Control;
                ctrl.IsEnabled = isCheck;
                if(i<=kzCount && !isCheck)
                    (ctrl as CheckBox).IsChecked = false;//取消勾选
            }
        }

        public void ifuseentrycodeext(object sender, EventArgs e)
        {
            CheckBox ck = sender as CheckBox;
            bool check = ck.IsChecked;
            // Barcode combination excludes both the POS solution and the electronic scale; ticking
            // it while either is on is undone.
            if (check && Form.PosStart.IsChecked)
            {
                MessageBox.Show("不能与零售解决方案同时使用！");
                ck.IsChecked = false;
            }
            else if (check && Form.userelectronweigh.IsChecked)
            {
                MessageBox.Show("不能与电子秤同时使用！");
                ck.IsChecked = false;
            }
        }
        //允许条码重复
        public void doCheckEqualentrycode(object sender, EventArgs e)
        {
            int count;
            if (Form.equalentrycode.IsChecked)
            {
                
                // The box is unticked first and ticked again only when the user confirms, so
                // dismissing the dialog leaves duplicates disallowed. Confirming also resets and
                // unlocks the repeat tip.
                Form.equalentrycode.IsChecked = false;
                MessageBox.ConfirmOk("允许条码重复后，相同条码的商品不建议使用条码对货和盘点机导入功能，否则功能可能不符合预期。确定启用？",()=>{
                    Form.equalentrycode.IsChecked = true;
                    Form.coderepeattip.IsChecked = false;
                    Form.coderepeattip.IsEnabled = true;
                });
            }
            else
            {
                // Duplicates can be disallowed only when the server does not report 1. Otherwise
                // the box is ticked again, and an allowed untick clears and locks the repeat tip.
                count = Service.IsEntrycodeMore();
                if (count == 1)
                {
                    MessageBox.Show("商品已经有了重复性条码,不能取消条码！");
                    Form.equalentrycode.IsChecked = true;                
                }
                else
                {
                    Form.coderepeattip.IsChecked = false;
                    Form.coderepeattip.IsEnabled = false;
                }
                   
            }
        }
        internal void docoderepeattip(object sender, EventArgs e)
        {
            
        }
        private void cotrolpayment()
        {
            string strmessage = string.Format("1、不能存在单据中收款或按单结算收款导致的未结算完成的业务单据 \r\n 2、不能存在未按单据结算的（草稿及已经过账状态的）收付款单 \r\n 3、不能存在未按商品结算的（草稿及已经过账状态的）收付款单");
            // Product-based settlement needs the server check to pass. It then forces bill-based
            // settlement on and locks it. Unticking unlocks bill-based settlement and clears it.
            if (Form.paymentforptype.IsChecked)
            {
                bool flag = Service.paymentforptypeCheck();
                if (flag)
                {
                    Form.paymenforbill.IsChecked = true;
                    Form.paymenforbill.IsEnabled = false;
                }
                else
                {
                    MessageBox.Show(strmessage);
                    Form.paymentforptype.IsChecked = false;
                }
            }
            else
            {
                Form.paymenforbill.IsEnabled = true;
                Form.paymenforbill.IsChecked = false;
            }
        }

        internal void doChangeBtn(object sender, EventArgs e)
        {
            // The label's Tag gives the tab index. Labels lbl0 to lbl8 are recoloured, the
            // selected one red and the rest black, and missing labels are skipped, so a tab index
            // outside 0 to 8 highlights nothing.
            int index = Convert.ToInt16((sender as Label).Tag);
            Form.pcNav.SelectedTabIndex = index;
            for (int i = 0; i <=8; i++)
            {
                if (Form.FindControl<Label>("lbl" + i) != null)
                {
                    if (i == index)
                    {
                        Form.FindControl<Label>("lbl" + i).TextColor = "red";
                    }
                    else
                    {
                        Form.FindControl<Label>("lbl" + i).TextColor = "black";
                    }
                }
            }
        }

        internal void doIniChangeBtn(int selectIndex)
        {
            // Same highlighting as doChangeBtn, driven by an index instead of a clicked label, and
            // used by Initialize.
            Form.pcNav.SelectedTabIndex = selectIndex;
            for (int i = 0; i <= 8; i++)
            {
                if (Form.FindControl<Label>("lbl" + i) != null)
                {
                    if (i == selectIndex)
                    {
                        Form.FindControl<Label>("lbl" + i).TextColor = "red";
                    }
                    else
                    {
                        Form.FindControl<Label>("lbl" + i).TextColor = "black";
                    }
                }
            }
        }

        internal void doShowHiddenLabel( object sender,EventArgs e)
        {
            // Reveals the last navigation label and its spacer.
            Form.lbl8VSpacer.IsVisible = true;
            Form.lbl8.IsVisible = true;
        }

        internal void doFormLoaded(object sender, EventArgs e)
        {
            // Takes the costing method from the server context, replacing the value read from the
            // form in Initialize. It becomes the reference for onCostingChange.
            costing = Convert.ToInt32(ServerContext["costing"]);
            // When cargo management is locked, the shelving option is locked as well. Otherwise it
            // is usable only while cargo management is ticked.
            if (Form.mngcargospace.IsEnabled)
            {
                Form.useonshelves.IsEnabled = Form.mngcargospace.IsChecked == true ? 1 == 1 : 1 == 0;
            }
            else
            {
                Form.useonshelves.IsEnabled = Form.mngcargospace.IsEnabled;
            }
            // Method 0 enables the cost-price, invoice and delivery options. Any other method
            // hides the delivery panel and clears and locks those options along with bill-date
            // costing.
            if (Form.costing.Value.ToString() == "0")
            {
                Form.costdeliverycancalbillPanel.IsVisible = Form.usepostrans.IsChecked;
                Form.allowtbbillcostprice.IsEnabled = true;
                Form.allowczbillcostprice.IsEnabled = true;
                Form.isinvoice.IsEnabled = true;
            }
            else
            {
                Form.costdeliverycancalbillPanel.IsVisible = false;
                Form.costdeliverycancalbill.IsChecked = false;
                Form.allowtbbillcostprice.IsEnabled = false;
                Form.allowczbillcostprice.IsEnabled = false;
                Form.isinvoice.IsEnabled = false;
                Form.countcostbybilldate.IsEnabled = false;
            }
            // The date and batch options are locked first and unlocked only for methods 0 and 3.
            Form.ifuseproducedate.IsEnabled = false;
            Form.ifusegoodsnumber.IsEnabled = false;
            Form.IfUseValidDate.IsEnabled = false;
            if (Form.costing.Value.ToString() == "0" || Form.costing.Value.ToString() == "3")
            {
                Form.ifuseproducedate.IsEnabled = true;
                Form.ifusegoodsnumber.IsEnabled = true;
                Form.IfUseValidDate.IsEnabled = true;
            }
            // Reusing the brand handler here only sets HpUseLanvatoType visibility, because the
            // checkbox still equals the stored SysData value, so neither server branch runs.
            doLanvatoType(sender, e);
            // Adds the value-3 rule item when multi-unit is already on, so doubleunitSave can
            // later remove it at index 3.
            if (Form.doubleunit.IsChecked)
            {
                Galbenia.Windows.Controls.ListItem item = new Galbenia.Windows.Controls.ListItem();
                item.Text = "基本单位单价";
                item.Value = 3;
                Form.salebasecalcurule.Items.Add(item);
                Form.buybasecalcurule.Items.Add(item);
            }
            // Later assignments override earlier ones. For costing "1" with negative stock off,
            // batch numbers are disabled, re-enabled by the negative-stock rule, and finally
            // cleared and disabled. For costing "0" with negative stock on, the negative-stock
            // rule disables batch numbers.
            if (Form.ifusegoodsnumber.IsChecked)
            {
                Form.AllowNegativeStock.IsEnabled = false;
            }
            else
            {
                Form.AllowNegativeStock.IsEnabled = true;
            }
            if (Form.AllowNegativeStock.IsChecked)
            {
                Form.ifusegoodsnumber.IsEnabled = false;
            }
            else
            {
                Form.ifusegoodsnumber.IsEnabled = true;
            }
            if (Form.costing.Value.ToString() == "1" || Form.costing.Value.ToString() == "2")
            {
                Form.ifusegoodsnumber.IsChecked = false;
                Form.ifusegoodsnumber.IsEnabled = false;
            }
            // Methods 1, 2 and 3 clear and lock negative stock, leaving it available only under
            // method 0.
            if (Form.costing.Value.ToString() == "1" || Form.costing.Value.ToString() == "2" || Form.costing.Value.ToString() == "3")
            {
                Form.AllowNegativeStock.IsChecked = false;
                Form.AllowNegativeStock.IsEnabled = false;
            }
        }
    }
}
