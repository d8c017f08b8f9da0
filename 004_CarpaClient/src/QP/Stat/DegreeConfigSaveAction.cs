using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Service.Proxy;
using CarpaServer.QP.Stat.Proxy;
using ArrayList = System.Collections.ArrayList;

namespace CarpaClient.QP.Stat
{
    using CarpaClient.Service;
    /// <summary>
    /// 单据配置 (the start page's sale, purchase, stock, other bill, price and virtual stock
    /// settings, one tab each): the bill part of the system configuration. Its handlers are
    /// SystemConfigAction's of the same name over this form's controls, the save sends the form
    /// through this page's Save; the bill-head layout works as OperatorBillControlRightNewAction's
    /// (the head lists by bill, ticks kept in showId1/showId2), and the SMS check as
    /// SMSAccountSetAction's connection check.
    /// </summary>
    public class DegreeConfigSaveAction : PageAction<DegreeConfigSaveForm, DegreeConfigSaveServiceProxy>
    {
        private ArrayList showId1 = new ArrayList();
        private ArrayList showId2 = new ArrayList();
        bool flag = false;
        private int kzCount = 29;

        public DegreeConfigSaveAction(DegreeConfigSaveForm form)
            : base(form)
        {
        }

        public DegreeConfigSaveAction()
        {
        }

        protected override DegreeConfigSaveForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DegreeConfigSaveForm>("QP/Stat/DegreeConfigSave.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            setDegreeConfig();
        }

        /// <summary>
        /// 初始化成本核算的一些内容
        /// </summary>
        private void setDegreeConfig()
        {
            // Not used in this method.
            string strSplit = "%'[]";
            if (UserConfig.TopBuyPriceCheck == 3)
            {
                Form.topbuypricepassword.IsEnabled = true;
            }
            if (UserConfig.LowSalePriceCheck == 3)
            {
                Form.lowsalepricepassword.IsEnabled = true;
            }
            // The virtual-stock boxes kz1..kzCount are either all disabled and cleared, or
            // reloaded from the saved comma-separated lists.
            if (Form.isVirtualStock.IsChecked == false)
                IsCheckVirtualStock(false);
            else
                BindVirtualStock();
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
            Docontrolbuyqty();
            Docontrolsaleqty();
            AllowAutoCreatSale();
            AllowAutoCreatBuy();
            AllowAutoCreatCombin();
            // These texts depend on invoice mode and overwrite three labels that setControlHint
            // sets later from the product name. Because setControlHint runs after this method, its
            // wording is what shows for the labels both methods set.
            Form.salebillnum.Text = Convert.ToBoolean(ServerContext["IsInvoice"]) ? "销售单、发出商品出库单、零售单中商品销售数量预设为1" : "销售单、零售单中商品销售数量预设为1";
            Form.ordertosalebillaudit.Text = Convert.ToBoolean(ServerContext["IsInvoice"]) ? "只有通过引用订单的销售/发出商品出库单才允许过账" : "只有通过引用订单的销售单才允许过账";
            Form.costpriceanomaly.Text = Convert.ToBoolean(ServerContext["IsInvoice"]) ? "成本异常提示暂估入库单、采购入库单" : "成本异常提示采购入库单";
            Form.ordertobuybillaudit.Text = Convert.ToBoolean(ServerContext["IsInvoice"]) ? "只有通过引用订单的暂估/采购入库单才允许过账" : "只有通过引用订单的采购入库单才允许过账";

            if (Form.equalentrycode.IsChecked == true)
            {
                Form.coderepeattip.IsEnabled = true;
            }
            else
            {
                Form.coderepeattip.IsEnabled = false;
                Form.coderepeattip.IsChecked = false;
            }
            Form.btypeunittrack.IsEnabled = UserConfig.DoubleUnit;
            if (!UserConfig.DoubleUnit)
            {
                Form.btypeunittrack.IsChecked = false;
            }
            Form.changedatecalculate.IsVisible = UserConfig.IfUseValidDate && UserConfig.IfUseProduceDate;
            Form.buybillnumusebilldate.IsVisible = UserConfig.IfUseGoodsNumber;
            Form.buybillprodateusebilldate.IsVisible = UserConfig.IfUseProduceDate;

            Form.kz17.IsVisible = SysData.CombinAtionProduct;
            Form.kz18.IsVisible = SysData.CombinAtionProduct;
            Form.allowautocreatcombinitem.IsEnabled = Form.allowautocreatcombin.IsChecked;

            changeCheck();


            // Both branches end with weightpriceset checked and disabled, so the option can never
            // be turned off here.
            if (Form.weightpriceset.IsChecked == true)
            {
                Form.weightpriceset.IsEnabled = false;
            }
            else
            {
                Form.weightpriceset.IsChecked = true;
                Form.weightpriceset.IsEnabled = false;
            }
            if (!SysData.IsFreeItem)
            {
                Form.hpAllowpurchasewithoutcheckfreeitemstosave.IsVisible = false;
                Form.hpAllowsaleswithoutcheckfreeitemstosave.IsVisible = false;
            }





            char[] co_spli = new char[] { ',' };
            // The filter lists are stored as comma-joined strings; empty segments, such as the
            // trailing one SaveConfig writes, are dropped. A missing key would throw on ToString.
            Carpa.Collections.IHashObject sysSettings = ServerContext["sysSettings"] as Carpa.Collections.HashObject;
            Form.ckFilterPTypeCode.Value = sysSettings["bill_filterptypecode"].ToString().Split(co_spli, StringSplitOptions.RemoveEmptyEntries);
            Form.ckFilterPTypeName.Value = sysSettings["bill_filterptypename"].ToString().Split(co_spli, StringSplitOptions.RemoveEmptyEntries);



        }

        private void BindVirtualStock()
        {
            // Data is read back from the form's own bound values. Both keys are expected to be
            // non-null, because ToString is called on them directly.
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
                    // Each saved tag checks the first box kz3..kzCount with a matching Tag. kz1
                    // and kz2 are handled separately above as the posting pair. A missing kz
                    // control or Tag would throw.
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

        public void dogatherbillmoneynotgtcomplete(object sender,EventArgs e)
        {
            changeCheck();
        }

        /// <summary>
        /// Requiring payment amounts not to exceed settlement needs allowtbbillcostprice already
        /// stored; otherwise the box is reverted. When accepted, jscannotberedword is forced on and
        /// locked. allowtbbillcostprice enforces the reverse dependency.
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




        private bool CheckPassword()
        {
            //最低售价
            string password1 = Form.lowsalepricepassword.Text;
            // Index 2 of each price-check list is the password mode; doLowSalePriceCheckChange and
            // doTopBuyPriceCheckChange enable the fields only there. Leading or trailing spaces
            // and empty text each abort through CheckError.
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
            // Tags of checked kz3..kzCount boxes are joined with trailing commas, in the form
            // BindVirtualStock reads back.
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
        public void save(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            // flag is only ever false in this class, but the key is always sent.
            data["flag"] = flag;
            SaveConfig(data);
        }

        /// <summary>
        /// SystemConfigAction.SaveConfig over the settings this page holds: the goods search
        /// fields, the bill head layout (showId1, showId2), the start navigation, the visit days,
        /// the price passwords and the virtual stock bills.
        /// </summary>
        private void SaveConfig(IHashObject data)
        {
            object[] obj = data["filterptypecode"] as object[];
            UIUtils.CheckError(obj == null || obj.Length == 0, "商品编号检索时，必须保证至少勾选一项检索内容，请确认后再试！");
            object[] obj1 = data["filterptypename"] as object[];
            UIUtils.CheckError(obj1 == null || obj1.Length == 0, "商品名称检索时，必须保证至少勾选一项检索内容，请确认后再试！");
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < obj.Length; i++)
            {
                sb.Append(obj[i] + ",");
            }
            data["bill_filterptypecode"] = sb.ToString();
            StringBuilder sb1 = new StringBuilder();
            for (int i = 0; i < obj1.Length; i++)
            {
                sb1.Append(obj1[i] + ",");
            }
            data["bill_filterptypename"] = sb1.ToString();

            data["billhead_id1"] = string.Join(",", this.showId1);
            data["billhead_id2"] = string.Join(",", this.showId2);
            data["setsysnavigation"] = Form.ckNav.IsChecked ? 1 : 0;
            data["setsyshomepage"] = Form.ckIndex.IsChecked ? 1 : 0;
            data["setsysdesktop"] = Form.ckOA.IsChecked ? 1 : 0;

            // A missing visit-day value is saved as "0"; outside 0..200 the save stops.
            if (data["hfday"] == null)
            {
                data["hfday"] = "0";
            }
            UIUtils.CheckError((Convert.ToDecimal(data["hfday"])) < 0 || (Convert.ToDecimal(data["hfday"])) > 200, "请输入0~200之间的回访天数！");

            if (!CheckPassword())
                return;
            SaveVirtualStock(data);

            Service.ShowWaiting(this.Form, "正在保存");
            Save(data);
        }

        private void Save(IHashObject data)
        {
            Service.Save(data, delegate
            {
                MessageBox.Show("恭喜您，系统配置保存成功！\r\n\r\n再次进入系统时方可生效！");
            });
        }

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

        internal void dopaymenforbill(object sender, EventArgs e)
        {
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

        internal void dopaymentforptype(object sender, EventArgs e)
        {
            cotrolpayment();
        }
        public void doLowSalePriceCheckChange(object sender, EventArgs e)
        {
            if (Form.drpLowSalePriceCheck.SelectedIndex == 2) Form.lowsalepricepassword.IsEnabled = true;
            else
            {
                Form.lowsalepricepassword.Text = string.Empty;
                Form.lowsalepricepassword.IsEnabled = false;
            }

        }
        public void doTopBuyPriceCheckChange(object sender, EventArgs e)
        {
            if (Form.drpTopBuyPriceCheck.SelectedIndex == 2) Form.topbuypricepassword.IsEnabled = true;
            else
            {
                Form.topbuypricepassword.Text = string.Empty;
                Form.topbuypricepassword.IsEnabled = false;
            }

        }


        internal void allowautocreatsaleonchange(object sender, EventArgs e)
        {
            AllowAutoCreatSale();
        }

        private void AllowAutoCreatSale()
        {
            bool ischeck = Form.allowautocreatsale.IsChecked;
            Form.allowautocreatsaleitem.IsEnabled = ischeck;
            Form.ckSaleOrderBillToPreOrGathBill_Pass.IsEnabled = ischeck;
            if (!ischeck) Form.ckSaleOrderBillToPreOrGathBill_Pass.IsChecked = false;
        }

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

        public void Doordertosalebillaudit(object sender, EventArgs e)
        {
            Docontrolsaleqty();
        }

        private void Docontrolsaleqty()
        {
            Form.controlsaleqty.IsEnabled = Form.checksaleqty.IsChecked;
        }

        internal void allowautocreatbuyonchange(object sender, EventArgs e)
        {
            AllowAutoCreatBuy();
        }

        private void AllowAutoCreatBuy()
        {
            bool ischeck = Form.allowautocreatbuy.IsChecked;
            Form.allowautocreatbuyitem.IsEnabled = ischeck;
            Form.ckBuyOrderBillToPreOrGathBill_Pass.IsEnabled = ischeck;
            if (!ischeck) Form.ckBuyOrderBillToPreOrGathBill_Pass.IsChecked = false;
        }

        public void Doordertobuybillaudit(object sender, EventArgs e)
        {
            Docontrolbuyqty();
        }

        private void Docontrolbuyqty()
        {
            Form.controlbuyqty.IsEnabled = Form.checkbuyqty.IsChecked;
        }


        
        internal void ControlPriceCheck(object sender, EventArgs e)
        {
            ControlPirceIsEnable();
        }
        
        private void ControlPirceIsEnable()
        {
            if(Convert.ToInt32(Form.ifusepallotcostprice.Value)==2)
                Form.checkPrice.IsEnabled = true;
            else
                Form.checkPrice.IsEnabled = false;
        }

        public void doChangeVirtualStock(object sender, EventArgs e)
        {
            if (Form.isVirtualStock.IsChecked)
                IsCheckVirtualStock(true);
            else
                IsCheckVirtualStock(false);
        }
        private void IsCheckVirtualStock(bool isCheck)
        {
            // Disabling also clears all kzCount boxes, so a later save writes empty virtual-stock
            // lists.
            for (int i = 1; i <= kzCount; i++)
            {
                Control ctrl = Form.FindName("kz" + i) as Control;
                ctrl.IsEnabled = isCheck;
                if(i<=kzCount && !isCheck)
                    (ctrl as CheckBox).IsChecked = false;//取消勾选
            }
        }
        //允许条码重复
        public void doCheckEqualentrycode(object sender, EventArgs e)
        {
            int count;
            // Enabling is first undone and re-applied only from the confirmation callback, so a
            // dismissed prompt leaves it off. Cancelling is refused when the server reports
            // duplicate codes (1).
            if (Form.equalentrycode.IsChecked)
            {
                
                Form.equalentrycode.IsChecked = false;
                MessageBox.ConfirmOk("允许条码重复后，相同条码的商品不建议使用条码对货和盘点机导入功能，否则功能可能不符合预期。确定启用？",()=>{
                    Form.equalentrycode.IsChecked = true;
                    Form.coderepeattip.IsChecked = false;
                    Form.coderepeattip.IsEnabled = true;
                });
            }
            else
            {
                count = new SystemConfigServiceProxy().IsEntrycodeMore();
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
            if (Form.paymentforptype.IsChecked)
            {
                // Product-level settlement forces bill-level settlement on and locks it.
                // Unchecking unlocks it and clears it.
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

        #region 单据表头
        /// <summary>
        /// The head field lists by bill (GetReportField), loaded when first asked for.
        /// </summary>
        private IHashObject billHeadDataSource;

        /// <summary>
        /// Shows the head fields of the bill whose button was pressed; the button's name is the
        /// key of its list, as in OperatorBillControlRightNewAction.changeBill.
        /// </summary>
        public void changeBillHead(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button == null) return;
            if (billHeadDataSource == null) billHeadDataSource = Service.GetReportField() ?? new HashObject();
            IList ds = null;
            if (billHeadDataSource.ContainsKey(button.Name))
                ds = billHeadDataSource[button.Name] as IList;
            Form.billHeadGrid.DataSource = ds;
        }

        /// <summary>
        /// The category chosen in ddlHead selects its tab and shows the head fields of its first
        /// bill.
        /// </summary>
        public void selectCategory(object sender, EventArgs e)
        {
            int index = Form.ddlHead.SelectedIndex;
            if (index < 0) return;
            Form.billHeadTab.SelectedTabIndex = index;
            Button[] first = new Button[] { Form.saleOrderBillHead, Form.buyOrderBillHead, Form.disassembleBillHead, Form.RepairReceiveBill };
            if (index < first.Length) changeBillHead(first[index], e);
        }

        /// <summary>
        /// A head field ticked to be shown moves its id from showId2 to showId1, and back when
        /// unticked (OperatorBillControlRightNewAction.doHeadChange); save sends both lists.
        /// </summary>
        public void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            IHashObject change = (IHashObject)e.RowData ?? new HashObject();
            if (change["id"] == null) return;
            string id = change["id"].ToString();
            if (change.GetValue<bool>("isshow") == true)
            {
                showId2.Remove(id);
                if (!showId1.Contains(id)) showId1.Add(id);
            }
            else
            {
                showId1.Remove(id);
                if (!showId2.Contains(id)) showId2.Add(id);
            }
        }

        /// <summary>
        /// Opening the bill-head tab shows its first category.
        /// </summary>
        public void DoChangeSelected(object sender, EventArgs e)
        {
            if (Form.tab.SelectedTab == Form.TabBillHeadControl && Form.billHeadGrid.DataSource == null)
            {
                if (Form.ddlHead.SelectedIndex < 0) Form.ddlHead.SelectedIndex = 0;
                selectCategory(Form.ddlHead, e);
            }
        }

        /// <summary>
        /// The numbering parts are set only while bills are numbered (IfBillCode's first choice).
        /// </summary>
        public void onChangeBillCode(object sender, EventArgs e)
        {
            bool numbered = Form.IfBillCode.SelectedIndex == 0;
            Form.billcodeindex.IsEnabled = numbered;
            Form.billcodedateseparator.IsEnabled = numbered;
            Form.flowlen.IsEnabled = numbered;
            Form.flowset.IsEnabled = numbered;
            Form.billcodecreatetime.IsEnabled = numbered;
        }

        /// <summary>
        /// The repeated-code alert applies only where repeated bill codes are allowed.
        /// </summary>
        public void doBillCodeAllowRepeatChange(object sender, EventArgs e)
        {
            Form.alertbillcoderepeat.IsEnabled = Form.billcodeallowrepeat.IsChecked;
            if (!Form.billcodeallowrepeat.IsChecked) Form.alertbillcoderepeat.IsChecked = false;
        }

        /// <summary>
        /// With the default address ticked the CRM address is not entered.
        /// </summary>
        public void doChangeDefaultAddress(object sender, EventArgs e)
        {
            CheckBox box = sender as CheckBox;
            if (box == null) return;
            Form.crmUrl.IsEnabled = !box.IsChecked;
        }

        /// <summary>
        /// 短信账号连接测试, as SMSAccountSetAction.DoLinkClick: the account connects when the SMS
        /// service gives an API key for it.
        /// </summary>
        public void CheckSms(object sender, EventArgs e)
        {
            string apikey = string.Empty;
            if (!string.IsNullOrEmpty(Form.smsAccount.Text) && !string.IsNullOrEmpty(Form.smsPwd.Text))
            {
                IHashObject formData = new HashObject();
                formData["account"] = Form.smsAccount.Text;
                formData["password"] = Form.smsPwd.Text;
                apikey = new CarpaServer.SMS.Proxy.SMSAccountSetServiceProxy().GetSMSApikey(formData);
            }
            if (string.IsNullOrEmpty(apikey))
            {
                GraspMessageBox.Show("短信账号不可用，连接失败！");
            }
            else
            {
                GraspMessageBox.Show("连接成功！");
            }
        }
        #endregion
    }
}
