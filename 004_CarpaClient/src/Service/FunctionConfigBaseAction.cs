using System;
using System.Collections.Generic;
using System.Text;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Service.Proxy;
using CarpaClient.Plug;
using ArrayList = System.Collections.ArrayList;

namespace CarpaClient.Service
{
    /// <summary>
    /// 公共选项 (FunctionConfigBaseService), the common part of the system configuration: each
    /// handler is SystemConfigAction's of the same name, over the controls this form has (the
    /// in-use checks its own service lacks go to SystemConfigService); the save sends the form
    /// through the service's Save. The buttons open the pages beside it (SystemConfigAction,
    /// MulStockConfigAction, AcParamsAction, SetPrintControlAction, and through their menus the
    /// account list and the print records).
    /// </summary>
    public class FunctionConfigBaseAction : PageAction<FunctionConfigBaseForm, FunctionConfigBaseServiceProxy>
    {
        private ArrayList showId1 = new ArrayList();
        private ArrayList showId2 = new ArrayList();
        int count = 0;
        private int costing = 0;//成本核算法 1-先进先出法，2-后进先出法，0-移动加权平均法，3-手工指定
        private int hdmngcargospace = 0; //原货位使用情况
        private int hdcosting = 0;      //原始成本算法
        bool flag = false;
        bool logoutFlag = false;
        int assetsIndex = 0;
        Label _lastLabel;
        bool downloadFlag = false;
        bool SerialRelationState = UserConfig.serialRelation;
        int costingInit = 0;
        private bool ifDoCacelValidDate = false;
        private bool ifCancelInventoryType = false;
        private int kzCount = 29;
        private System.Windows.Controls.SaveFileDialog sfd;
        /// <summary>
        /// The system configuration page's service, for the in-use checks (isExists...) that this
        /// page's own service does not hold.
        /// </summary>
        private readonly SystemConfigServiceProxy systemConfig = new SystemConfigServiceProxy();

        public FunctionConfigBaseAction(FunctionConfigBaseForm form)
            : base(form)
        {
        }

        public FunctionConfigBaseAction()
        {
        }

        protected override FunctionConfigBaseForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<FunctionConfigBaseForm>("Service/FunctionConfigBase.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            costing = Convert.ToInt32(Form.costing.Value);
            hdcosting = costing;
            hdmngcargospace = Form.mngcargospace.IsChecked == true ? 1 : 0;
            costingInit = Convert.ToInt32(Form.costing.Value);
        }

        internal void DoStypeIndependentopen(object sender, EventArgs e)
        {
            int ischecck = 0;
            if (Form.stypeindependentopen.IsChecked) ischecck = 1;
            // The server answers 1 for success and -2 when branches disagree on opening state. Any
            // other answer uses a message chosen by direction. Every failure flips the checkbox
            // back.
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
            if (!Form.ifuseproducedate.IsChecked)
            {
                // Code 2 asks whether production-date data exists. When the server answers 1, the
                // box is restored. Enabling needs no server check.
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
            // The method is read before the async call, so the negative-stock decision uses the
            // value at click time.
            string selectedValue = Form.costing.Value.ToString();
            if (Form.ifusegoodsnumber.IsChecked)
            {
                Form.AllowNegativeStock.IsEnabled = false;
            }
            else
            {
                // Code 1 checks batch data. Only after a confirmed cancel can negative stock be
                // re-enabled, and only under moving-weighted ("0").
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
        public void doAllowNegativeStock(object sender, EventArgs e)
        {
            if (Form.AllowNegativeStock.IsChecked)
            {
                //启用负库存，检查当前有无锁库数量
                bool flag = Service.checkGoodsStocksLockQty();
                if (flag)
                {
                    // The revert runs in the message box callback, after the user closes the
                    // dialog.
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
            bool cancheck = Form.ckLanvatoType.IsChecked;
            int ntype;
            // Only a real change against the stored SysData value reaches the server. Enabling is
            // refused when the server answers 1 (POS front-desk accounts on). Disabling is refused
            // for any non-zero answer, but only an answer of 1 raises the error.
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
            // Reset on every toggle, so only the latest confirmed cancel triggers invalidation on
            // save.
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
        #endregion
        private void checkinvalidgoodsforbidsale()
        {
            if (Form.IfUseValidDate.IsChecked) Form.invalidgoodsforbidsale.IsEnabled = true;
            else
            {
                Form.invalidgoodsforbidsale.IsEnabled = false;
                Form.invalidgoodsforbidsale.IsChecked = false;
            }
        }
        public void doChangeInnerStypesaleRalation(object sender, EventArgs e)
        {
            CheckBox ckb = (CheckBox)sender;
            if (ckb.IsChecked)
            {
                // The server may still reject the change after confirmation; re[0] tells whether
                // it succeeded and re[1] holds the message.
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
            if (!Convert.ToBoolean(Form.mngcargospace.IsChecked))
            {
                // Any non-default cargo location blocks cancelling. The put-away option is enabled
                // only with cargo management and is cleared otherwise.
                if (systemConfig.isExistsCargoType() != 0)
                {
                    Form.mngcargospace.IsChecked = true;
                    UIUtils.CheckError(true, "系统中已经存在非默认货位的信息，不能取消，请确认！");
                }
            }
            Form.useonshelves.IsEnabled = Form.mngcargospace.IsChecked == true ? 1 == 1 : 1 == 0;
            Form.useonshelves.IsChecked = Form.mngcargospace.IsChecked == true ? Form.useonshelves.IsChecked : false;
        }
        #region 选择使用服务商品调整banner
        internal void SelectedSP(object sender, EventArgs e)
        {
            #region 关闭banner服务商品凭证模板
            if (!Form.useserviceproduct.IsChecked)
            {
                Form.downloadvoucher.IsVisible = false;
            }
            #endregion

            #region 打开banner服务商品凭证模板
            if (SysData.isuseacsystem && Form.useserviceproduct.IsChecked)
            {
                Form.downloadvoucher.IsVisible = true;
                const string url = "~/HelpDoc/使用服务商品的单据凭证模板.xls";
                // The dialog is kept in a field so that the download callback can open its file.
                // The download starts whether or not a file was chosen; downloadFlag decides
                // whether it is written.
                sfd = new System.Windows.Controls.SaveFileDialog();
                sfd.Filter = string.Format("*{0}| *{0}", System.IO.Path.GetExtension(url));
                MessageBoxConfirm.ConfirmOk("启用服务商品后，需要重新配置‘采购入库单、采购退货单、采购换货单、零售单、零售退货单、销售出库单、销售退货单、销售换货单’的凭证模板上服务商品对应的科目”，确定导出以上单据对应的默认凭证模板？", () =>
                    {
                        downloadFlag = false;
                        System.Nullable<bool> dialogResult = sfd.ShowDialog();
                        if (dialogResult.HasValue && dialogResult==true)
                        {
                            downloadFlag = true;
                        }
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
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.ToString());
            }
            else if (!e.Cancelled)
            {
                System.IO.Stream stream = e.Result;
                // Reads the whole response in one Read call sized by stream.Length.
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
        public void save(object sender, EventArgs e)
        {
            // Repeats the onCostingChange rule at save time, because the list value can reach 3
            // without passing that handler. The list is reset to the stored method and nothing is
            // sent.
            if (SysData.Costing == 0 && (Form.ifuseproducedate.IsChecked || Form.IfUseValidDate.IsChecked) && Form.costing.Value.ToString() == "3" && Service.GetGoodsStocksData())
            {
                Form.costing.SelectedIndex = SysData.Costing;
                MessageBox.Show("启用了生产日期、效期至，并且已经录入了库存期初，不能切换到手工指定！");
                return;
            }
            IHashObject data = Form.SaveData(false, true);
            // flag is only ever false in this class, but the key is always sent.
            data["flag"] = flag;
            SaveConfig(data);
        }
        private void SaveConfig(IHashObject data)
        {
            // Non-moving-weighted methods always save negative stock off, whatever the checkbox
            // holds. The same rule is applied again below.
            if (Convert.ToInt32(data["costing"]) != 0)
                data["allownegativestock"] = 0;
            if (Form.doubleunit.IsChecked == true)
            {
                // The unit-rate and assistant-unit settings have no controls of their own here;
                // they always follow the multi-unit checkbox.
                data["ifusepunitrate"] = true;
                data["ifusepassistantunit"] = true;
            }
            else
            {
                data["ifusepunitrate"] = false;
                data["ifusepassistantunit"] = false;
            }
            data["usebillmoneydate"] = GetBillMoneyDateBills();

            Boolean BtypeAllFlag = UserConfig.BtypeAll;
            // The inventory-type reset is requested before the configuration save and is not
            // awaited. It runs even if a later CheckError aborts this save.
            if (ifCancelInventoryType)
            {
                Service.AccountingTypaCancel();
            }

            #region 货位是否有变化
            // The costing method and cargo-space state captured at page open are sent next to the
            // new values, so the server can tell whether either changed.
            data["hdcosting"] = hdcosting;
            data["hdmngcargospace"] = hdmngcargospace;
            #endregion


            #region 上机配置
            #region 成本核算法
            if (Convert.ToInt32(data["costing"]) != 0)
                data["allownegativestock"] = 0;
            #endregion

            #endregion



            Service.ShowWaiting(this.Form, "正在保存");
            // The steps after the save depend on the new values being stored: serial cleanup
            // compares against the pre-save server state, and the batch and expiry cleanups run
            // only after a successful save.
            Service.Save(data, () =>
            {
                dealSerial();

                if (!Form.ifusegoodsnumber.IsChecked)
                {
                    Service.ClearPtypeUseGoodsNum();
                }

                #region 效期至
                // ifDoCacelValidDate is set only after the server confirmed that expiry can be
                // cancelled. Expiry-based purchase data is invalidated only then, and only once
                // the new setting is stored.
                if (ifDoCacelValidDate)
                {
                    Service.InvaildAllBuyIndateData();
                }
                #endregion
                // Decimal places are sent in a second call after the main save. If that call
                // fails, the rest of the configuration is already stored.
                SaveDigitConfiguration(data);
                MessageBox.Show("恭喜您，系统配置保存成功！\r\n\r\n再次进入系统时方可生效！");
            });
        }

        private void dealSerial()
        {
            // The baseline is the server context value from page load, not the SerialRelationState
            // field. Any change in either direction clears initial serial info and relations.
            // This page's service sends no SerialRelationState; the state the page opened with is
            // the user configuration's.
            bool oldSerialRelationState = SerialRelationState;//原来序列号状态
            bool newSerialRelationState = Form.SerialRelation.IsChecked;//现在做的选择
            if (newSerialRelationState != oldSerialRelationState)
            {
                Service.ClearSerialInitInfo();
                Service.ClearSerialRelation();
            }
            // Cost prices are cleared only when serial relation is newly turned on and the method
            // moves from manual (3) at load to anything else.
            if (Form.SerialRelation.IsChecked && ((costingInit == 3) && (Convert.ToInt32(Form.costing.Value) != 3)) && oldSerialRelationState != newSerialRelationState)
            {
                Service.ClearCostPrice();
            }
            //序列号关联状态改变清空借进序列号
            if (Form.mnglendserial.IsChecked && Form.SerialRelation.IsChecked && oldSerialRelationState != newSerialRelationState)
            {
                Service.ClearInitLendSerial();
            }
            // Newly enabling serial relation tells the server to rebuild costing from the current
            // method and date options.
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

        private void Save(IHashObject data)
        {
            Service.Save(data, delegate
            {
                MessageBox.Show("恭喜您，系统配置保存成功！\r\n\r\n再次进入系统时方可生效！");
            });
        }

        #region 保存自由项
        public void isfreeitemSave(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            IHashObject data1 = new Carpa.Collections.HashObject();
            data1["isfreeitem"] = data["isfreeitem"];
            //如果取消自由项，应判断系统里是否已经存在自由项的商品，如果有那么就应提示不能取消。
            if (!Convert.ToBoolean(data1["isfreeitem"]))
            {
                int count = systemConfig.isExistsMorePTypeSelfData();
                if (count != 0)
                {
                    Form.isfreeitem.IsChecked = true;
                    UIUtils.CheckError(count >= 1, "系统里面有商品已经存在了自由项，不能取消，请确认！");
                }
            }
        }
        #endregion

        #region 保存多币种
        public void isforeigncurrencySave(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            IHashObject data1 = new Carpa.Collections.HashObject();
            data1["isforeigncurrency"] = data["isforeigncurrency"];
            //如果取消多币种，应判断系统里是否已经存在此笔业务，如果有那么就应提示不能取消。
            if (!Convert.ToBoolean(data1["isforeigncurrency"]))
            {
                int count = systemConfig.isExistsMoreAcCurrency();
                if (count != 0)
                {
                    Form.isforeigncurrency.IsChecked = true;
                    UIUtils.CheckError(count >= 1, "系统里面已经存在了多币种信息，不能取消，请确认！");
                }
            }
        }
        #endregion

        #region 保存存货类型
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
        public void doubleunitSave(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            IHashObject data1 = new Carpa.Collections.HashObject();
            data1["doubleunit"] = data["doubleunit"];
            //如果取消多单位，应判断系统里是否已经存在多单位的商品，如果有那么就应提示不能取消。
            if (!Convert.ToBoolean(data1["doubleunit"]))
            {
                int count = systemConfig.isExistsMorePTypeUnitsExt();
                if (count != 0)
                {
                    Form.doubleunit.IsChecked = true;
                    UIUtils.CheckError(true, "多单位已经被商品使用，不能取消！");
                }
            }
        }
        #endregion
        public void DoAssetChange(object sender, EventArgs e)
        {
            //先做一些基础判断：是否期初初始化，是否进销存开账，是否业务系统已开账
            bool stypeInitialed;
            //判断业务系统是否已开账
            stypeInitialed = Service.GetStypeInitialled();
            // GetStypeInitialled returning false is treated as "business system already opened",
            // which locks the dropdown after undoing the choice. With only two values, the undo
            // flips 0 and 1.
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
            // With the system open and cards present, a switch to index 0 is pushed back to 1.
            if (Form.assets.SelectedIndex == 0 && assetsCardsCount == 1 && stypeInitialed)
            {
                Form.assets.SelectedIndex = 1;
                UIUtils.CheckError(true, "当系统开账后，固定资产的管理模式不允许从卡片模式切换至项目模式!");
            }
            else
            {
                DropDownEdit edit = (DropDownEdit)sender;
                bool ifAssetsInit = Convert.ToBoolean(edit.Tag);
                int value = Convert.ToInt32(edit.Value);
                // assetsIndex is the last accepted mode. Programmatic resets back to it land here
                // and stop.
                if (value == assetsIndex)
                    return;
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
                                    // With no asset type mapped and IniCanModify "F", the mode is
                                    // forced back to 0.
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
                // A project-mode init with cards present blocks the switch to 0 and pins the
                // dropdown at 1.
                if (ifAssetsInit && count == 1)
                {
                    MessageBox.Show("固定资产已初始化，无法切换至“项目管理”");
                    edit.SelectedIndex = 1;
                    assetsIndex = edit.SelectedIndex;
                    return;
                }
            }
            // For a non-accounting setup, the server period update is the switch itself. On
            // failure the dropdown is flipped away from value; logoutFlag marks that a re-login is
            // needed.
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
            // Switching to cards (1) with the accounting system in use and business init done
            // first deletes project opening data (0), then runs the server check. list[0] holding
            // one "info" key means a plain result, where an empty info means success. Otherwise
            // list[1] carries the tables for the detail page.
            if (SysData.isuseacsystem && value == 1 && Service.isStypeInit())
            {
                ///如果从项目管理模式切换为卡片模式。如果进销存辅助开账之前的项目数据导入了，那么就判断是否是独立核算分支机构，
                ///如果是则就将对应的固定资产项目账版和对应的分支机构的总账科目账版期间修改为启用期间
                MessageBox.Confirm("您选择将使用卡片模式，本操作将清除项目期初数据，是否继续？",
                    flag =>
                    {
                        if (flag)
                        {
                            Service.deleteInitData(0,r =>
                            {
                                if (r)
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
                                                MessageBox.Show("切换成功！", () =>
                                                {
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
            bool value = (sender as CheckBox).IsChecked;
            Form.SerialRelation.IsEnabled = value;
        }

        #region 修改序列号管理信息
        internal void doSerialRelationChange(object sender, EventArgs e)
        {
            int count;
            if (((CheckBox)sender).IsChecked)
            {
                //启用
                if (!Form.Sysmngserial.IsChecked)
                {
                    Form.SerialRelation.IsChecked = false;
                }
                else
                {
                    // Serial relation can only be enabled with strict serial management on and no
                    // serial records present. The stock-check option follows it.
                    count = systemConfig.isExistsSerial();
                    if (count != 0)
                    {
                        Form.SerialRelation.IsChecked = false;
                        UIUtils.CheckError(true, "系统中已经存在启用了序列号管理商品，不能启用，请确认！");
                    }
                }
            }
            else
            {
                //取消
                count = systemConfig.isExistsSerial();
                if (count != 0)
                {
                    Form.SerialRelation.IsChecked = true;
                    UIUtils.CheckError(true, "由于商品库存（含代销、维修仓库）或借欠库存、实物库存中存在序列号记录，不允许修改，请检查后重试！");
                }
            }
        }
        #endregion
        #region 修改借欠管理模式
        public void doMngLendSerial(object sender, EventArgs e)
        {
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
            if (c.IsChecked)
            {
                // Invoice accounting locks the costing method. Cancelling requires no appraisal
                // bills; when that holds, the server deletes them and costing unlocks unless
                // IniCanModify is "F".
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
            int count = 0;
            if ((sender as CheckBox).IsChecked)
            {
                // Server checks run only when IniCanModify is "F". Otherwise count stays 0 and the
                // change is allowed.
                if (SysData.iniCanModify =="F")
                {
                    count = systemConfig.isExistsSerial();
                }
                if (count != 0)
                {
                    Form.Sysmngserial.IsChecked = false;
                    UIUtils.CheckError(true, "由于商品库存（含代销、维修仓库）或借欠库存、实物库存中存在序列号记录，不允许修改，请检查后重试！");
                }
            }
            else
            {
                // Strict serial management cannot be cancelled while serial relation is on; that
                // option must go first.
                if (Form.SerialRelation.IsChecked)
                {
                    Galbenia.Windows.Common.MessageBox.Show("请先取消对“序列号关联货位、自由项、批次批号”选项的勾选。");
                    Form.Sysmngserial.IsChecked = true;
                }
                else
                {
                    if (SysData.iniCanModify == "F")
                    {
                        count = systemConfig.isExistsPtypeSerial();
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
            MessageBox.Show(lendSerialStr, () => Galbenia.Windows.Common.MessageBox.Show(lendSerialStr1));
        }

        public void doNotice1(object sender, EventArgs e)
        {
            MessageBox.Show(serialStr, () => Galbenia.Windows.Common.MessageBox.Show(serialStr1));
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

        /// <summary>
        /// 成本核算方式切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void onCostingChange(object sender, EventArgs e)
        {
            int selectedValue = Convert.ToInt32((sender as RadioButtonList).Value);
            // A selection equal to the tracked method does nothing. Every rejection below resets
            // the list to costing, and that reset raises this handler again; the guard stops that
            // re-entry from opening a second prompt.
            if (selectedValue == costing)
                return;
            // hdcosting is the method the page was opened with. Moving from moving-weighted (0) or
            // manual (3) to FIFO (1) or LIFO (2) is refused while production date, batch number or
            // expiry tracking is on. The list is put back to SysData.Costing, not to the tracked
            // costing value.
            if ((hdcosting == 0 || hdcosting == 3) && (selectedValue == 1 || selectedValue == 2) && (Form.ifuseproducedate.IsChecked || Form.ifusegoodsnumber.IsChecked || Form.IfUseValidDate.IsChecked))
            {
                Form.costing.SelectedIndex = SysData.Costing;
                MessageBox.Show("从【移动加权/手工指定】切换到【先进先出/后进先出】成本核算法必须先取消生产日期/批号/效期至");
                return;
            }
            
            // This is the same check that save repeats. It applies only when the stored method is
            // 0, a date option is on, the target is manual (3), and the server reports opening
            // stock. The server is asked only when the cheaper conditions before it already hold.
            if (SysData.Costing == 0 && (Form.ifuseproducedate.IsChecked || Form.IfUseValidDate.IsChecked) && selectedValue == 3 && Service.GetGoodsStocksData())
            {
                Form.costing.SelectedIndex = SysData.Costing;
                MessageBox.Show("启用了生产日期、效期至，并且已经录入了库存期初，不能切换到手工指定！");
                return;
            }
            // The negative-stock check is made only when the current method is moving-weighted
            // (0), since only that method lets stock go negative. Here the list is reset directly
            // and no confirmation is shown.
            if (costing == 0 && Service.GetGoodsStocksTotal())
            {
                MessageBox.Show("系统存在库存为负的商品，不能切换到其他成本算法");
                (sender as RadioButtonList).SelectedIndex = costing;
            }
            else
            {
                #region 调整成本核算方式
                // The keys follow the costing codes 0 to 3 used across this page. A costing value
                // outside 0..3 would throw KeyNotFoundException when the prompt text is built.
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
                        // count is an instance field, so this block runs only on the first
                        // confirmed switch while the page is open. It reloads the batch flag from
                        // the server settings once; later switches keep whatever the form shows.
                        if (count == 0)
                        {
                            IHashObject sysSettings = ServerContext["sysSettings"] as IHashObject;
                            Form.ifusegoodsnumber.IsChecked = sysSettings.GetValue<string>("ifusegoodsnumber", "") == "1" ? true : false;
                            ifusegoodsnumber = Form.ifusegoodsnumber.IsChecked;
                            count++;
                        }
                        // Manual (3) re-enables the date options and serials, and forces negative
                        // stock and invoice-based accounting off.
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
                        // The edition setting overrides the visibility chosen in the branches
                        // above, whichever method was picked.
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
                        // When the server reports canModify false, batch tracking stays locked and
                        // costing is not updated. A later change would then still compare against
                        // the old method.
                        if (!(bool)ServerContext["canModify"])
                        {
                            Form.ifusegoodsnumber.IsEnabled = false;
                        }
                        else
                        {
                            if (selectedValue == 3)
                            {
                                Form.ifusegoodsnumber.IsEnabled = true;
                                // Restores the batch flag captured before the branch above. Under
                                // manual costing a batch setting the user already had survives the
                                // switch.
                                Form.ifusegoodsnumber.IsChecked = ifusegoodsnumber;
                            }
                            else if (selectedValue == 0)
                            {
                                // Under moving-weighted, batch tracking is only unlocked when the
                                // retail solution (PosStart) is off.
                                if (!Form.PosStart.IsChecked)
                                {
                                    Form.ifusegoodsnumber.IsEnabled = true;
                                    Form.ifusegoodsnumber.IsChecked = ifusegoodsnumber;
                                }
                            }
                            if (selectedValue != 0)
                            {
                                Form.countcostbybilldate.IsChecked = false;
                                Form.countcostbybilldate.IsEnabled = false;
                                // Raises the change event so doCountcostbybilldate re-enables
                                // costpricechange after the programmatic uncheck.
                                Form.countcostbybilldate.RaiseChange();
                            }
                            // costing is the baseline that the early-return guard and later
                            // prompts compare against. It advances only after confirmation, and
                            // only when canModify is true.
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
            // A higher or equal decimal count saves at once. A lower count is checked by the
            // server first. Tag counts the non-keyboard change events that reach this branch,
            // starting at 1. For qty, odd counts are checked and even ones reverted; for other
            // fields, 1 and even counts are checked and other odd ones reverted.
            if (Convert.ToInt32(spin.Text) >= Convert.ToInt32(spin.OldValue))
            {
                //提交表单，保存启用信息
                save(sender, e);
            }
            else
            {
                int ntag = spin.Tag == null ? 1 : Convert.ToInt32(spin.Tag);
                Carpa.Collections.IHashObject result = Service.CheckIsChangeDigit();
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
                ntag++;
                spin.Tag = ntag;
            }

        }
        #endregion


        #region 数值校验
        public void DoValidate(object sender, ValidateEventArgs e)
        {
            if ((sender as Galbenia.Windows.Controls.NumberEdit).Text != string.Empty)
            {
                decimal value = Convert.ToDecimal((sender as Galbenia.Windows.Controls.NumberEdit).Value);
                // The accepted range is greater than 0 and at most 1; empty text is allowed.
                if (value <= 0 || value > 1)
                {
                    e.Message = "请输入0～1之间的数据！";
                    e.Result = false;
                }
            }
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
                int count = systemConfig.isExistsMoreCombination();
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
            // The retail solution cannot be on together with barcode combination. Turning it off
            // unlocks barcode combination unless the electronic scale is on, and keeps batch
            // tracking locked under negative stock or FIFO/LIFO.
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
            if (ck.IsChecked && Form.ifuseentrycodeext.IsChecked)
            {
                MessageBox.Show("系统只支持在【未启用条码组合管理】的情况下使用电子秤！");
                ck.IsChecked = false;
            }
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
            if (!cancheck)
            {
                // Clearing physical stock data happens only after confirmation. A failed delete
                // rechecks the box, but the dependent options still take the unchecked state.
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
                Form.physicalsstocknegativestock.IsEnabled = cancheck;
                Form.quotebillinstock.IsEnabled = cancheck;
                Form.quotebilloutstock.IsEnabled = cancheck;
                Form.isgreaterquotebillinstock.IsEnabled = cancheck;
                Form.isgreaterquotebilloutstock.IsEnabled = cancheck;
            }
        }

        public void ifuseentrycodeext(object sender, EventArgs e)
        {
            CheckBox ck = sender as CheckBox;
            bool check = ck.IsChecked;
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

        /// <summary>
        /// Runs after the form binds its data. It re-reads costing from the server context,
        /// overwriting the value Initialize took from the control, and then derives every dependent
        /// enable and check state from the saved method.
        /// </summary>
        internal void doFormLoaded(object sender, EventArgs e)
        {
            costing = Convert.ToInt32(SysSetting("costing"));
            if (Form.mngcargospace.IsEnabled)
            {
                Form.useonshelves.IsEnabled = Form.mngcargospace.IsChecked == true ? 1 == 1 : 1 == 0;
            }
            else
            {
                Form.useonshelves.IsEnabled = Form.mngcargospace.IsEnabled;
            }
            if (Form.costing.Value.ToString() == "0")
            {
                Form.allowtbbillcostprice.IsEnabled = true;
                Form.allowczbillcostprice.IsEnabled = true;
                Form.isinvoice.IsEnabled = true;
            }
            else
            {
                Form.allowtbbillcostprice.IsEnabled = false;
                Form.allowczbillcostprice.IsEnabled = false;
                Form.isinvoice.IsEnabled = false;
                Form.countcostbybilldate.IsEnabled = false;
            }
            // All three date options start locked and are unlocked only for methods 0 and 3. The
            // later batch and negative-stock rules may lock them again.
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
            // Batch tracking and negative stock exclude each other. Each one being on locks the
            // other. The second block runs last, so when both are stored on, batch tracking ends
            // up locked while negative stock stays editable.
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
            // FIFO and LIFO never allow batch tracking. Every method except moving-weighted never
            // allows negative stock.
            if (Form.costing.Value.ToString() == "1" || Form.costing.Value.ToString() == "2")
            {
                Form.ifusegoodsnumber.IsChecked = false;
                Form.ifusegoodsnumber.IsEnabled = false;
            }
            if (Form.costing.Value.ToString() == "1" || Form.costing.Value.ToString() == "2" || Form.costing.Value.ToString() == "3")
            {
                Form.AllowNegativeStock.IsChecked = false;
                Form.AllowNegativeStock.IsEnabled = false;
            }
        }

        /// <summary>
        /// A stored system setting, as the page service sends them (sysSettings).
        /// </summary>
        private object SysSetting(string key)
        {
            IHashObject sysSettings = ServerContext["sysSettings"] as IHashObject;
            return sysSettings == null ? null : sysSettings[key];
        }

        /// <summary>
        /// The bills whose money date is used: the tags of the ticked boxes under Bills, joined by
        /// commas, as BillJsConfigAction joins its bill boxes; empty when the option is off.
        /// </summary>
        private string GetBillMoneyDateBills()
        {
            if (!Form.IsUseBillMoneyDate.IsChecked) return string.Empty;
            List<string> tags = new List<string>();
            foreach (CheckBox box in new CheckBox[] { Form.BuyBill, Form.BuyBackBill, Form.CommissionBillSTSH, Form.CommissionBillSTJS, Form.SaleBill, Form.SaleBackBill, Form.CommissionBillWTFH, Form.CommissionBillWTJS, Form.PayBill, Form.GatheringBill })
            {
                object tag = ((System.Windows.FrameworkElement)box).Tag;
                if (box.IsChecked && tag != null && tag.ToString() != "") tags.Add(tag.ToString());
            }
            return string.Join(",", tags.ToArray());
        }

        /// <summary>
        /// A re-login that a setting change asked for (logoutFlag) happens when the page closes:
        /// the user is logged out and sent to the change-user page, as RestoreDataAction does
        /// after a restore.
        /// </summary>
        internal void doFormClosed(object sender, EventArgs e)
        {
            if (!logoutFlag) return;
            new CarpaServer.Proxy.MainServiceProxy().Logout(() =>
            {
                CarpaClient.Common.CurrChildClass.DetachPageBeforeUnload();
                System.Windows.Browser.HtmlPage.Window.Eval(string.Format("window.top.location.href = 'Default.gspx?paramTo=changeuser&__MAC={0}'", AppUtilsClient.ClientMAC));
            });
        }

        /// <summary>
        /// The tab shown is the control's own choice; nothing else follows from it.
        /// </summary>
        internal void doSelectTabPage(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each print box (printOrder, printDraft) governs its skip box (printOrderSkip,
        /// printDraftSkip): the skip can be chosen only while printing is on.
        /// </summary>
        internal void doCheck(object sender, EventArgs e)
        {
            CheckBox print = sender as CheckBox;
            if (print == null) return;
            CheckBox skip = print == Form.printOrder ? Form.printOrderSkip : Form.printDraftSkip;
            skip.IsEnabled = print.IsChecked;
            if (!print.IsChecked) skip.IsChecked = false;
        }

        /// <summary>
        /// The goods entry-code setting is saved with the others; no file states a further effect
        /// of changing it.
        /// </summary>
        internal void doIfUsePEntryCode(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The posting parameter is saved with the others; no file states a further effect of
        /// changing it.
        /// </summary>
        internal void DoChange(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The bills under Bills can be chosen only while the bill money date is used.
        /// </summary>
        internal void doIsUseBillMoneyDateClik(object sender, EventArgs e)
        {
            Form.Bills.IsEnabled = Form.IsUseBillMoneyDate.IsChecked;
        }

        /// <summary>
        /// The refresh times of the home page show once a refresh frequency is chosen.
        /// </summary>
        internal void FrequencyTypeDoChange(object sender, EventArgs e)
        {
            Form.FrequencyTypeSet.IsVisible = Form.FrequencyType.SelectedIndex > 0;
        }

        /// <summary>
        /// 科目设置: the account list, opened through its menu (LIMIT_ATYPE_BASE).
        /// </summary>
        internal void DoSetAtype(object sender, EventArgs e)
        {
            CarpaClient.CreateMenu.MenuUtils.ShowPage(sender, e, "LIMIT_ATYPE_BASE");
        }

        /// <summary>
        /// 财务参数 (AcParamsAction).
        /// </summary>
        internal void doAcParams(object sender, EventArgs e)
        {
            ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.AcParamsAction)).ExecuteModal();
        }

        /// <summary>
        /// 更多配置: the whole system configuration (SystemConfigAction).
        /// </summary>
        internal void DoMoreClick(object sender, EventArgs e)
        {
            ObjectFactory.Create<PageAction>(typeof(SystemConfigAction)).ExecuteModal();
        }

        /// <summary>
        /// 多仓库配置 (MulStockConfigAction), as the start page opens it.
        /// </summary>
        internal void doMulStockConfig(object sender, EventArgs e)
        {
            ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Stat.MulStockConfigAction)).ExecuteModal();
        }

        /// <summary>
        /// 设置打印控制 (SetPrintControlAction).
        /// </summary>
        internal void doBillPrintComtrol(object sender, EventArgs e)
        {
            ObjectFactory.Create<PageAction>(typeof(SetPrintControlAction)).ExecuteModal();
        }

        /// <summary>
        /// 打印记录查询, opened through its menu (LIMIT_PRINT_RECORED_QUERY).
        /// </summary>
        internal void doPrintRecord(object sender, EventArgs e)
        {
            CarpaClient.CreateMenu.MenuUtils.ShowPage(sender, e, "LIMIT_PRINT_RECORED_QUERY");
        }
    }
}
