/*
 * Drives the point-of-sale retail and retail-return bill page. It loads store defaults and the
 * operator's shift record, loads a new or stored bill into the grid and cash list, routes hotkeys
 * and typed keywords to RetailHelper actions, prints receipts, handles shift hand-over and
 * closing, and recalculates quantity, amount, bound and whole-bill promotions on the grid rows.
 * Most state lives in public fields that RetailHelper reads and writes through the back reference
 * it gets in FormLoading, so FormLoading must run before Initialize. Promotion methods read grid
 * rows, query the service, then write rows back with ModifyRowData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaClient.Other;
using CarpaClient.Tc;
using GraspControls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using CarpaServer.Bill.RetailBill.Proxy;
using MenuItem = Galbenia.Windows.Controls.MenuItem;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
using LeaveWorkAction = SelneFen.Bill.RetailBill.LeaveWorkAction;
using RetailBillServiceProxy = CarpaServer.Vch.Proxy.RetailBillServiceProxy;

namespace CarpaClient.Bill.RetailBill
{
    using Math = System.Math;
    /// <summary>
    /// 零售单页面操作
    /// </summary>
    public class RetailBillAction : PageAction<RetailBillForm, RetailBillServiceProxy>
    {
        /// <summary>
        /// Created in FormLoading with this action as its owner. Initialize, the hotkey dispatch
        /// and the promotion code all call through it, so it must exist before any of them run.
        /// </summary>
        public RetailHelper retailHelper;

        /// <summary>
        /// Index into LeoStatus for the query-mode label. It is 0 or 1, is cycled by HotKeyF5 and
        /// is shown by InitTitle.
        /// </summary>
        public int fStatus = 0;
        private string[] LeoStatus = { "条码", "混合" };
        /// <summary>
        /// Reset to 0 at the start of every LoadBillDataBase call, then replaced by the stored
        /// bill's draft value when an existing bill is loaded.
        /// </summary>
        public int nDraft = 0;                                      //套单标记
        public BillCurrentState billCurrentState { get; set; }      //单据的状态
        public BillOpenState billOpenState { get; set; }            //打开单据的方式
        public BillSaveState billSaveState { get; set; }            //单据保存的方式
        public VchType vchType { get; set; }                        //单据类型
        /// <summary>
        /// Written by the last stage of CalcPromoFull. It is cleared to 0 first, then set to the
        /// vchcode of the whole-bill promotion the service returned, if there is one. FBillState
        /// and FComment below follow the same reset-then-fill pattern.
        /// </summary>
        public int FPromoVchcode = 0;                               //已选择的活动
        public string FBillState = "";
        public string FComment = "";
        /// <summary>
        /// For a whole-bill amount-off promotion (pattern 3) this holds the promotion's usevalue.
        /// For a whole-bill discount (pattern 4) it holds the sum, over the affected rows, of
        /// discounttotal before the discount minus discounttotal after it. Otherwise it is 0.
        /// </summary>
        public decimal FAllMinusTotal = 0;                          //减去赠品金额的可能金额
        public bool ZlClear = false;                                //零头清零标记
        /// <summary>
        /// 0 means a new bill. LoadBillDataBase branches on it, and PosPrintConfig uses 0 to choose
        /// live values over the "/" placeholders.
        /// </summary>
        public int vchCode = 0;
        /// <summary>
        /// PosPrintConfig uses this in place of vchCode when vchCode is 0, to look up the integral
        /// detail for the receipt.
        /// </summary>
        public int reVchCode = 0;
        public IList CashList { get; set; }
        public string fWorkID;                                      //键盘操作员ID
        public string fWorkName;                                    //键盘操作员姓名
        public string ktypeid;                                      //仓库ID
        public string etypeid;                                      //营业员ID
        public string btypeid;                                      //往来单位ID
        public string kfullname;                                    //仓库全名
        public string efullname;                                    //营业员全名
        public string bfullname;                                    //往来单位全名
        public string ktypeidDef;                                   //默认仓库ID
        public string etypeidDef;                                   //默认营业员ID
        public string btypeidDef;                                   //默认往来单位ID
        public string kfullnameDef;                                 //默认仓库全名
        public string efullnameDef;                                 //默认营业员全名
        public string bfullnameDef;                                 //默认往来单位全名
        public string menName, menID, posName;                      //配置获取的门店ID和POS机号
        public bool havePtype = false;                              //提取单时换单据类型时使用
        public bool fHangBill = false;                              //标记是否是在挂单追加
        public string number = string.Empty;                        //小票号
        public bool bNewBill = false;                               //是否是切换到新建单据。
        public bool isHangFlag = false;                             //是否成功挂单
        public bool pressHangFlag = false;                          //是否在挂单界面点了挂单而暂未成功挂单    (如无商品加入挂单)
        public bool LargessFlag = false;                            //是否在执行赠送动作。
        public bool IsFinish = false;                               //正在结帐
        /// <summary>
        /// These three flags and FTempgain are reset to 0 both when LoadBillDataBase starts a blank
        /// bill and when it loads a stored one.
        /// </summary>
        public int FGainFlag = 0;                                   //已经获取公共优惠的标记
        public int FSaveDupData = 0;                                //事先已缓存的公共优惠
        public int FdupGain = 0;                                    //计算公共优惠的标记
        private string macValue = AppUtilsClient.MacAddress;        //本机 mac地址
        public decimal FTempgain = 0;                               //直接录入优惠是暂存值
        public bool IsDiscountColumnVisible = true;                 //折扣是否可见
        /// <summary>
        /// 0 means no member card. LoadBillDataBase then shows discount 100, LeaveWork refuses to
        /// hand over while it is non-zero, and the promotion queries send it as szvipcardid.
        /// </summary>
        public int FVipNo = 0;                                      //会员卡id
        public int nSaveCardID = 0;                                 //储值卡id
        /// <summary>
        /// Id of the current shift record, taken from the config's leowork entry or returned by
        /// InsertLework in BaseInfoDef. When it is 0, LeaveWork closes the page without the
        /// hand-over dialog. UpdateLeoWork clears it after the service reports a non-zero count.
        /// </summary>
        public int fWorkNum = 0;                                    //收银交班专用
        public string FVipCard;                                     //会员卡编号
        public string FInputcostPricestr;                           //输入零售价
        public string ServerDateTime;
        public decimal FDefDis;                                     //整单折扣
        public decimal FVipDis;                                     //会员折扣
        public decimal FRealTotal;
        /// <summary>
        /// Set from the grid's total column summary when detail rows load. LoadBillDataCash then
        /// replaces it with the sum of the cash entries, so after a full stored-bill load it holds
        /// the cash sum.
        /// </summary>
        public decimal FLoadTotal;
        /// <summary>
        /// Consumed once by GridSummaryChanged while IsFinish is set: it is shown in the ShTotal
        /// box, then reset to 0.
        /// </summary>
        public decimal ShTotal;
        public decimal FCutTotal;
        public decimal MaWipeMoney;
        /// <summary>
        /// Set at the end of the first Initialize call. Later calls skip BindEvents and the data
        /// load; running BindEvents again would attach the key, timer and grid handlers a second
        /// time.
        /// </summary>
        public bool isInitialized;
        public bool IsKeyPress;
        public IHashObject RetailConfig;
        /// <summary>
        /// Printed unchanged as one of the receipt tag values in PosPrintConfig.
        /// </summary>
        public string PromotionMessage = "";
        public IList VipMultDataSource { get; set; }
        public string QRContent { get; set; }
        public decimal ZlTotal { get; set; }
        /// <summary>
        /// These strings are parsed only when printing. A null dCash prints as zero cash, and a
        /// null or empty NowTotal prints as zero cumulative spend. dSaveTotal is the stored-value
        /// amount: the receipt prints it negated on returns and also subtracts it from the
        /// displayed balance.
        /// </summary>
        public string dCash { get; set; }
        public string NowTotal { get; set; }
        public string dSaveTotal { get; set; }
        public string AccountMutiPrintData { get; set; }

        /// <summary>
        /// Both constructors only forward to PageAction. Column setup happens in FormLoading, and
        /// state setup happens in Initialize.
        /// </summary>
        public RetailBillAction(RetailBillForm form)
            : base(form)
        {
        }

        public RetailBillAction()
        {
        }

        protected override RetailBillForm CreateForm()
        {
            // Loads the page layout from the gaml file at this path, relative to the client's
            // resources.
            return GamlReader.LoadForm<RetailBillForm>("Bill/RetailBill/RetailBill.gaml");
        }

        /// <summary>
        /// Runs each time the page is shown. The WeChat and Alipay trade numbers are cleared, and
        /// the form is sized to the host size minus 19 and 41, with the input box 400 narrower than
        /// the form. On the first run it reads the retail config and shift data unless the bill is
        /// view-only, binds events and loads the bill. Later runs only refresh the order number and
        /// the grid template. The hang button text is refreshed either way.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.WxOutTradeNo.Value = string.Empty;
            Form.AliOutTradeNo.Value = string.Empty;
            Form.Width = UIUtils.ApplicationHostSize.Width - 19;
            Form.Height = UIUtils.ApplicationHostSize.Height - 41;
            Form.InputCode.Width = Form.Width - 400;
            ServerDateTime = ServerContext["serverDataTime"].ToString();
            ControlHotkeysEnable();     //如果是查看，不能使用功能键中的任何可用。
            if (!isInitialized)
            {
                if (billOpenState != BillOpenState.ShowDone)
                {
                    RetailConfig = ServerContext["RetailConfig"] as IHashObject;
                    BaseInfoDef();
                }
                BindEvents();
                LoadBillData(vchType, vchCode);
            }
            else
            {
                // The server's next number replaces the order label unless a hung bill is being
                // appended to or a hang has just succeeded; in those cases the label keeps its
                // value. isHangFlag is one-shot and is cleared here, so the next show refreshes
                // normally.
                if (!fHangBill && !isHangFlag)
                {
                    Form.lblOrder.Text = ServerContext["Number"].ToString();
                }
                if (isHangFlag)
                {
                    isHangFlag = false;
                }
                Form.Grid.OnApplyTemplate();
            }
            isInitialized = true;
            retailHelper.SetHangBtnText();
        }

        /// <summary>
        /// Enables each button in the function panel unless the bill is opened for viewing only
        /// (ShowDone), in which case each one is disabled. Every item in FuncPanel.Items must be a
        /// GraspButton, or the loop's cast fails.
        /// </summary>
        internal void ControlHotkeysEnable()
        {
            foreach (GraspButton button in Form.FuncPanel.Items)
            {
                button.IsEnabled = billOpenState == BillOpenState.ShowDone ? false : true;
            }
        }

        /// <summary>
        /// Reads the store, POS and default customer, warehouse and clerk from RetailConfig, using
        /// "0" or empty strings when a key is missing, and looks up their full names in the base
        /// info cache. If the config's leowork entry belongs to the current user, its id becomes
        /// fWorkNum and the method returns early. Otherwise a new shift record is inserted and its
        /// id is kept.
        /// </summary>
        internal void BaseInfoDef()
        {
            menID = RetailConfig.GetValue<string>("menid", "0");
            menName = RetailConfig.GetValue<string>("menname", string.Empty);
            posName = RetailConfig.GetValue<string>("posname", string.Empty);
            btypeidDef = RetailConfig.GetValue<string>("btypeid", string.Empty);
            ktypeidDef = RetailConfig.GetValue<string>("ktypeid", string.Empty);
            etypeidDef = RetailConfig.GetValue<string>("etypeid", string.Empty);
            // With no configured clerk, the default clerk becomes the logged-in user, except for a
            // super admin. In that case it stays empty and the next lines skip the name lookup,
            // leaving efullnameDef empty.
            etypeidDef = string.IsNullOrEmpty(etypeidDef) ? (UserInfo.IsSuperAdmin ? string.Empty : UserInfo.UserID) : etypeidDef;
            bfullnameDef = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeidDef, "bfullname").ToString();
            kfullnameDef = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeidDef, "kfullname").ToString();
            efullnameDef = string.IsNullOrEmpty(etypeidDef) ? string.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypeidDef, "efullname").ToString();
            IHashObject leowork = RetailConfig.GetValue<IHashObject>("leowork", null);
            if (leowork != null)
            {
                var id = leowork.GetValue<string>("operid", string.Empty);
                if (UserInfo.UserID == id)
                {
                    Form.lblUserName.Text = UserInfo.UserName;
                    fWorkNum = leowork.GetValue<int>("id", 0);
                    fWorkID = id;
                    return;
                }
            }
            //没启用键盘操作员
            if (CustomString.Empty(fWorkID))
            {
                fWorkID = UserInfo.UserID;
                fWorkName = UserInfo.UserName;
            }

            #region 重新生成交班记录
            // The new shift record carries the POS name, user id, store name and store id, with
            // empty onwork and offwork strings. The id InsertLework returns is later passed to
            // UpdateLeoWork, SelectDlyNdxRetailByWorkNum and DeleteHangBillByWorkNum during
            // hand-over.
            var temp = new HashObject();
            temp["posname"] = posName;
            temp["userid"] = UserInfo.UserID;
            temp["onwork"] = String.Empty;
            temp["offwork"] = String.Empty;
            temp["menname"] = menName;
            temp["menid"] = menID;
            fWorkNum = Service.InsertLework(temp);
            Form.lblUserName.Text = UserInfo.UserName;
            #endregion
        }

        /// <summary>
        /// 初始化标题
        /// </summary>
        internal void InitTitle()
        {
            // Sale bills get the sale caption and any other type the return caption. fStatus must
            // be 0 or 1 here because LeoStatus has exactly two entries.
            string typeName = vchType == VchType.RetailBill ? "零售单" : "零售退货单";
            Form.Title = string.Format("{0}【制单人：{1}】", typeName, UserInfo.UserName);
            Form.lblQueryStaus.Text = LeoStatus[fStatus];
        }

        /// <summary>
        /// 创建一张新单，或获取已有单据信息。
        /// </summary>
        internal void LoadBillDataBase()
        {
            nDraft = 0;        //初始化非套单

            //创建一张新单
            if (vchCode == 0)
            {
                // A vchCode of 0 starts a blank bill. The header takes the config defaults, all
                // promotion and wipe state is cleared, the grid and cash list are emptied, and the
                // method returns without calling the service.
                bNewBill = true;
                InitTitle();
                havePtype = false;
                btypeid = btypeidDef;
                ktypeid = ktypeidDef;
                etypeid = etypeidDef;
                FGainFlag = 0;
                FSaveDupData = 0;
                FdupGain = 0;
                FTempgain = 0;
                MaWipeMoney = 0;
                bfullname = bfullnameDef;
                kfullname = kfullnameDef;
                efullname = efullnameDef;
                Form.lblBtype.Text = bfullnameDef;
                Form.lblKtype.Text = kfullnameDef;
                Form.lblEtype.Text = efullnameDef;
                #region【配置显示】
                // Sale bills label the warehouse as the one goods ship from; return bills label it
                // as the one goods are received into. The stored-bill path below sets the same
                // label.
                Form.lblKtype.Label = vchType == VchType.RetailBill ? "发货仓库：" : "收货仓库：";
                #endregion
                Form.lblDiscount.Text = string.Empty;
                Form.MenID.Value = menID;
                Form.MenName.Text = menName;
                Form.PosName.Text = posName;
                // 100 is the member discount shown when no card is set, matching what
                // LoadBillDataBase shows for a stored bill with FVipNo 0.
                Form.lblVipDiscount.Text = "100";
                // The server number is written here only before the first Initialize completes.
                // Later shows get it from the else branch of Initialize.
                if (!isInitialized)
                {
                    Form.lblOrder.Text = ServerContext["Number"].ToString();
                }
                Form.Grid.DataSource = null;
                if (CashList != null)
                {
                    CashList.Clear();
                }
                Form.InputCode.Text = string.Empty;
                // Focus and the hang button text go through BeginInvoke, so they run after the
                // current handler returns instead of while the grid and input box are still being
                // reset.
                Form.Dispatcher.BeginInvoke(delegate
                {
                    Form.Focus();
                    //强制重获焦点
                    Form.InputCode.Focus(true);
                    retailHelper.SetHangBtnText();
                });
                return;
            }

            //获取已有单据信息
            havePtype = true;

            // A stored bill is requested by its code, the hang flag, the open state and the type.
            // The service answers through the callback, so everything inside it runs after
            // LoadBillDataBase has returned.
            var data = new HashObject();
            data["vchcode"] = vchCode;
            data["hangbill"] = fHangBill;
            data["billopenstate"] = billOpenState;
            data["vchtype"] = vchType;
            Service.LoadDlyNdxRetail(data, bill =>
            {
                // Stops with the given message when the service found no bill, for example when a
                // hung bill has already been extracted by another POS.
                UIUtils.CheckError(bill == null, "该单据不存在，可能已经被提取或删除！");
                // The title and user label show the bill's input clerk, looked up from inputno,
                // instead of the logged-in user shown for blank bills.
                string userName = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", bill["inputno"].ToString(), "efullname").ToString();
                string typeName = vchType == VchType.RetailBill ? "零售单" : "零售退货单";
                Form.Title = string.Format("{0}【制单人：{1}】", typeName, userName);
                Form.lblOrder.Text = bill["number"].ToString();

                btypeid = bill["btypeid"].ToString();
                ktypeid = bill["ktypeid"].ToString();
                etypeid = bill["etypeid"].ToString();
                bfullname = bill["btype"].ToString();
                kfullname = bill["ktype"].ToString();
                efullname = bill["etype"].ToString();
                // draft, vipcardid and savecardid are unboxed straight to int, so the service must
                // return them as ints rather than as strings or longs.
                nDraft = (int)bill["draft"];
                FGainFlag = 0;
                FSaveDupData = 0;
                FdupGain = 0;
                FTempgain = 0;
                ZlClear = false;
                ZlTotal = 0;
                FCutTotal = FormatData.FormatTotal(bill.GetValue<decimal>("total", 0));
                number = bill["number"].ToString();

                Form.lblUserName.Text = userName;
                #region【配置显示】
                Form.lblKtype.Label = vchType == VchType.RetailBill ? "发货仓库：" : "收货仓库：";
                #endregion

                Form.lblBtype.Text = bfullname;
                Form.lblKtype.Text = kfullname;

                FVipNo = (int)bill["vipcardid"];
                nSaveCardID = (int)bill["savecardid"];

                FVipDis = FormatData.FormatDiscountPer(bill.GetValue<decimal>("vipdiscount", 0));
                FDefDis = FormatData.FormatDiscountPer(bill.GetValue<decimal>("defdiscount", 0));

                Form.lblVipCardID.Text = bill["cardno"].ToString();
                FVipCard = bill["cardno"].ToString();

                Form.lblCardUser.Text = bill["holdername"].ToString();
                // The points and stored-value balance labels appear only when the bill's integral
                // or lssave flag is the string "1". LoadBillData hides both before each load, so a
                // previous bill's values do not carry over.
                if (bill.GetValue<string>("integral", string.Empty).Equals("1"))
                {
                    Form.lblGather.IsVisible = true;
                    Form.lblGather.Text = FormatData.FormatTotal(bill.GetValue<decimal>("nowintegralqty", 0)).ToString();
                }
                if (bill.GetValue<string>("lssave", string.Empty).Equals("1"))
                {
                    Form.lblVipSaveTotal.IsVisible = true;
                    Form.lblVipSaveTotal.Text = FormatData.FormatTotal(bill.GetValue<decimal>("cursave", 0)).ToString();
                }
                Form.lblVipDiscount.Text = FVipNo == 0 ? "100" : FVipDis.ToString();
                // A whole-bill discount of 0 leaves the label blank instead of showing 0. A member
                // discount is shown only when a card is attached.
                Form.lblDiscount.Text = FDefDis.ToString() == "0" ? string.Empty : FormatData.FormatDiscountPer(FDefDis).ToString();

                // A redword value of "T" turns the header red even on a sale bill; LoadBillData
                // has already coloured it by type.
                if (bill["redword"].ToString() == "T")
                {
                    SetRed(true);
                }
                // Without menpos the store fields fall back to id "0" and empty names, instead of
                // keeping the values of the previous bill.
                var menpos = bill["menpos"] as IHashObject;
                if (menpos != null)
                {
                    Form.MenID.Value = menpos["menid"].ToString();
                    Form.MenName.Text = menpos["men"].ToString();
                    Form.PosName.Text = menpos["pos"].ToString();
                }
                else
                {
                    Form.MenID.Value = "0";
                    Form.MenName.Text = string.Empty;
                    Form.PosName.Text = string.Empty;
                }


                Form.lblEtype.Text = efullname;

                #region 加载详细资料
                // Grid rows load first. LoadBillDataCash may then delete a hung bill as consumed,
                // and by that point its details are already in the grid.
                LoadBillDataGrid(bill);
                #endregion

                #region 加载现金流
                LoadBillDataCash(bill);
                #endregion
            });
        }

        /// <summary>
        /// 加载单据信息，
        /// </summary>
        /// <param name="vchcode"></param>
        internal void LoadBillData(VchType vchtype, int vchcode)
        {
            // Stores the type and code, clears the member labels, and sets read-only mode from the
            // open state: Create makes the bill editable, ShowDone makes it read-only, and any
            // other open state returns without loading. Sale bills get black header text and
            // returns get red. The member card fields are reset to no card (FVipDis 100, FDefDis
            // 0) before LoadBillDataBase fills in a new or stored bill.
            vchType = vchtype;
            vchCode = vchcode;
            Form.lblGather.Text = string.Empty;
            Form.lblVipSaveTotal.Text = string.Empty;
            Form.lblCardUser.Text = string.Empty;
            Form.lblGather.IsVisible = false;
            Form.lblVipSaveTotal.IsVisible = false;
            if (billOpenState == BillOpenState.Create)
            {
                billCurrentState = BillCurrentState.Create;
                SetReadOnly(false);
            }
            else if (billOpenState == BillOpenState.ShowDone)
            {
                billCurrentState = BillCurrentState.ShowDone;
                SetReadOnly(true);
            }
            else
            {
                return;
            }
            bNewBill = false;
            if (vchtype == VchType.RetailBill)
            {
                Form.Title = string.Format("零售单【制单人：{0}】", UserInfo.UserName);
                Form.lblState.Text = "零售";
                SetRed(false);
            }
            else
            {
                Form.Title = string.Format("零售退货单【制单人：{0}】", UserInfo.UserName);
                Form.lblState.Text = "零售退货";
                SetRed(true);
            }
            FVipNo = 0;
            FVipCard = string.Empty;
            FVipDis = 100;
            FDefDis = 0;
            nSaveCardID = 0;
            Form.lblVipCardID.Text = FVipCard.ToString();
            Form.lblVipDiscount.Text = FVipDis.ToString();
            LoadBillDataBase();
        }

        /// <summary>
        /// Clears the grid, then updates each stored detail row in place. Rows without a warehouse
        /// take the bill's ktypeid. Rows with a product id get product fields from SetPtypeValue
        /// with its last argument false, plus location fields when TraDevVersion is 4. The list
        /// then becomes the grid source, and FLoadTotal is read back from the total column's
        /// summary.
        /// </summary>
        internal void LoadBillDataGrid(IHashObject bill)
        {
            Form.Grid.DataSource = null;
            var details = bill["details"] as IList;
            foreach (IHashObject detail in details)
            {
                if (!detail.ContainsKey("ktypeid"))
                {
                    detail["ktypeid"] = ktypeid;
                }
                string pTypeId = detail.GetValue<String>("ptypeid", string.Empty);
                if (!CustomString.Empty(pTypeId))
                {
                    ClientBillUtils.SetPtypeValue(detail, pTypeId, detail.GetValue<int>("unit", 0), false);
                    if (SysData.TraDevVersion == 4)
                    {
                        ClientBillUtils.SetKWtypeValue(detail, detail.GetValue<string>("kwtypeid", string.Empty));
                    }
                }
            }
            Form.Grid.DataSource = details;
            FLoadTotal = FormatData.FormatTotal(Convert.ToDecimal(Form.Grid.Columns["total"].SummaryValue));
            retailHelper.SetHangBtnText();
        }

        /// <summary>
        /// Sums the total of each cash entry into FLoadTotal and keeps the list as CashList. A bill
        /// without a cashlist gets an empty list, so LoadBillDataBase can later call Clear on it.
        /// When the bill came from a hung bill, the stored hung bill is deleted and the flag is
        /// cleared in both the field and PageParams, so a hung bill can be extracted only once.
        /// </summary>
        internal void LoadBillDataCash(IHashObject bill)
        {
            FLoadTotal = 0;
            var cash = bill.GetValue<IList>("cashlist");
            if (cash == null)
            {
                cash = new List<IHashObject>();
            }
            var list = cash;
            decimal total = 0;
            foreach (IHashObject item in list)
            {
                total += item.GetValue<decimal>("total", 0);
            }

            FLoadTotal = FormatData.FormatTotal(total);
            CashList = list;

            if (fHangBill)
            {
                retailHelper.DeleteBill(bill.GetValue<int>("vchcode", 0));
                fHangBill = false;
                PageParams["fHangBill"] = false;
                Form.InputCode.Text = string.Empty;
            }
        }

        #region 功能区加载

        /// <summary>
        /// Loads a hung bill's rows for a warehouse and updates each row with SetPtypeValue,
        /// passing true as the last argument where LoadBillDataGrid passes false. It then shows the
        /// rows, and only after that asks the service to delete the hung bill and clears the hang
        /// flag.
        /// </summary>
        internal void LoadHangBillDly(string ktypeid, int vchcode)
        {
            Service.LoadHangBillDly(ktypeid, vchcode, list =>
            {
                foreach (IHashObject detail in list)
                {
                    ClientBillUtils.SetPtypeValue(detail, detail.GetValue<string>("ptypeid", string.Empty), detail.GetValue<int>("unit", 0), true);
                }
                Form.Grid.DataSource = list;
                Service.DelHangUpRetailBill(vchcode);
                fHangBill = false;
                PageParams["fHangBill"] = false;
            });
        }

        /// <summary>
        /// Loads one block of a stored bill by dly name, code and numeric type. The Cash block is
        /// summed into FLoadTotal, kept as CashList and, for a hung bill, deleted along with its
        /// flag, as in LoadBillDataCash. The Body block updates rows that have a product id and
        /// shows them, then reads FLoadTotal from the grid. Other blocks are ignored.
        /// </summary>
        internal void LoadDly(string dlyName, int vchcode, BillBlock billBlock)
        {
            Service.LoadDly(dlyName, vchcode, (int)vchType, list =>
            {
                if (billBlock == BillBlock.Cash)
                {
                    decimal total = 0;
                    foreach (IHashObject item in list)
                    {
                        total += item.GetValue<decimal>("total", 0);
                    }

                    FLoadTotal = FormatData.FormatTotal(total);
                    CashList = list;

                    if (fHangBill)
                    {
                        retailHelper.DeleteBill(vchcode);
                        fHangBill = false;
                        PageParams["fHangBill"] = false;
                        Form.InputCode.Text = string.Empty;
                    }
                }
                else if (billBlock == BillBlock.Body)
                {
                    foreach (IHashObject detail in list)
                    {
                        string pTypeId = detail.GetValue<String>("ptypeid", string.Empty);
                        if (!CustomString.Empty(pTypeId))
                        {
                            ClientBillUtils.SetPtypeValue(detail, pTypeId, detail.GetValue<int>("unit", 0), true);
                        }
                    }
                    Form.Grid.DataSource = list;
                    FLoadTotal = FormatData.FormatTotal(Convert.ToDecimal(Form.Grid.Columns["total"].SummaryValue));
                }
            });
        }
        #endregion

        /// <summary>
        /// 设置是否只读。
        /// </summary>
        /// <param name="readOnly"></param>
        internal void SetReadOnly(bool readOnly)
        {
            // A read-only bill disables typing and grid edits and lowers the grid's
            // DefaultRowCount from 1500 to 1.
            Form.InputCode.IsEnabled = !readOnly;
            Form.Grid.IsReadOnly = readOnly;
            Form.Grid.DefaultRowCount = readOnly ? 1 : 1500;
        }

        internal void SetRed(bool aTrue)
        {
            // Red marks return and red-letter bills. Only the header labels change here; the grid
            // rows of returns are coloured by GridCellRendering.
            string color = aTrue ? "red" : "black";
            Form.MenLbl.TextColor = color;
            Form.OrderLbl.TextColor = color;
            Form.MenName.TextColor = color;
            Form.lblOrder.TextColor = color;
            Form.PosName.TextColor = Form.PosName.LabelTextColor = color;
            Form.lblDate.LabelTextColor = Form.lblDate.TextColor =
            Form.lblTime.TextColor = color;
        }

        internal void BindEvents()
        {
            // Called only from the first Initialize, because each += here would add a second
            // handler if it ran again. The one-second timer drives the date and time labels
            // through DoTimer, and the receipt and every promotion query read those labels as the
            // bill date.
            Form.KeyDown += FormKeyDown;

            var timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += DoTimer;
            timer.Start();

            Form.Grid.PopopMenuLoaded += GridPopopMenuLoaded;
            Form.Grid.SelectedRowDeleting += DoSelectedRowDeleting;
            Form.InputCode.TextChanged += InputCodeTextChanged;

        }

        internal void InputCodeTextChanged(object sender, EventArgs e)
        {

            // Under hotkey style 1, a trimmed entry of one to three characters is tried as a
            // keyword straight away, without Enter. DoHotKeySelect receives LeftAlt as the key, so
            // text that matches no keyword stays in the box for further typing. For example, a
            // keyword set for qty opens the quantity change as soon as it is typed.
            string keyWord = Form.InputCode.Text.Trim();
            if (Service.GetHotKeyStyle() == 1)
            {
                if (keyWord.Length > 0 && keyWord.Length <= 3)
                {
                    if (string.IsNullOrEmpty(keyWord))
                    {
                        return;
                    }
                    DoHotKeySelect(keyWord, "", Key.LeftAlt);
                }
            }

        }

        internal void DoSelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The grid's built-in row delete is cancelled on every request, so rows cannot be
            // removed through the grid itself.
            e.Cancel = true;
        }


        #region 事件处理

        /// <summary>
        /// 弹出单据明细菜单
        /// </summary>
        internal void GridPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // Walks the menu backwards so that RemoveAt does not shift items not yet visited. The
            // loop stops before index 0, so the first item is kept and never checked. The locate
            // and add-formula-column items are removed, and the alignment-and-format item is
            // hidden on detail-code columns.
            for (int i = e.PopupMenu.Items.Count - 1; i > 0; i--)
            {
                var menuItem = e.PopupMenu.Items[i] as MenuItem;
                if (menuItem.Text.Trim() == "定位" || menuItem.Text.Trim() == "增加公式列")
                {
                    e.PopupMenu.Items.RemoveAt(i);
                }
                if (e.TargetGrid.SelectedColumn is GraspDetailCodeColumn && menuItem.Text.Trim() == "对齐方式和显示格式")
                {
                    menuItem.IsVisible = false;
                }
            }

            //对有打印功能的单据添加补打菜单
            if (billOpenState != BillOpenState.Create)
            {
                var printMenu = new MenuItem
                {
                    BeginGroup = true,
                    Text = "打印",
                    Shortcut = Shortcut.F11,
                    IsEnabled = true,
                    Tag = e.TargetGrid.Name
                };
                printMenu.Click += Print;
                if (!ClientBillUtils.CheckContainsMenuItem(e.PopupMenu, printMenu))
                {
                    e.PopupMenu.Items.Add(printMenu);
                }
            }
        }
        internal void Print(object sender, System.EventArgs e)
        {
            // Runs the print permission check for this bill type, then prints the sale or return
            // POS report through PosPrintConfig with design mode off.
            LimitUtils.Limit((int)this.vchType, OperatorLimit.Print, 1);
            string reportName = vchType == VchType.RetailBill ? "零售单POS" : "零售退货单POS";
            PosPrintConfig(reportName, false);
        }

        public void PosPrintConfig(string name, bool isDesgin)
        {
            // Builds a flat list of tag values and a flat list of detail values for a POS receipt
            // and passes both, with the report name and design flag, to
            // ClientBillUtils.PosPrintConfig. An exception anywhere in the build or print is shown
            // in a message box instead of being thrown. QRContent is cleared only after the print
            // call returns, so a QR text prepared for a new bill prints once.
            try
            {
                // The tag names and detail columns are ClientBillUtils.PosPrintConfig's; the values below
                // follow their order.
                string[] tagValues;

                string vipName = string.Empty;             //持卡人姓名
                string vipTel = string.Empty;              //持卡人电话
                string vipAdd = string.Empty;              //持卡人地址

                // The cardholder's name, phone and address come from the service only when a card
                // number is shown. Null fields become empty strings, so each slot still holds
                // text.
                if (!Form.lblVipCardID.Text.Equals(string.Empty))
                {
                    IHashObject nRow = Service.GetVipCardInfo(Form.lblVipCardID.Text);
                    if (nRow != null)
                    {
                        vipName = nRow.GetValue<string>("holdername") == null ? string.Empty : nRow.GetValue<string>("holdername");
                        vipTel = nRow.GetValue<string>("holdertel") == null ? string.Empty : nRow.GetValue<string>("holdertel");
                        vipAdd = nRow.GetValue<string>("holderadd") == null ? string.Empty : nRow.GetValue<string>("holderadd");
                    }
                }

                List<string> values = new List<string>();
                values.Add(Form.MenName.Text);//门店名称
                values.Add(Form.lblOrder.Text);//POS流水号
                values.Add(Form.lblUserName.Text);//收银员
                values.Add(Form.PosName.Text);//POS机号
                values.Add(Form.lblDate.Text);//日期
                values.Add(Form.lblTime.Text);//时间
                values.Add(Form.lblBtype.Text);//往来单位
                // The customer's tax number, contact, mobile and bank details come from the base
                // info cache by btypeid. Each slot is left empty when no customer is set, and the
                // address slot joins area and telandaddress with a space.
                values.Add(CustomString.Empty(btypeid) ? string.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid, "taxnumber").ToString());//税号
                values.Add(CustomString.Empty(btypeid) ? string.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid, "area").ToString() + " " + AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid, "telandaddress").ToString());//地址电话
                values.Add(CustomString.Empty(btypeid) ? string.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid, "mophone").ToString());//手机一
                values.Add(CustomString.Empty(btypeid) ? string.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid, "bankandacount").ToString());//开户行
                values.Add(CustomString.Empty(btypeid) ? string.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid, "bankaccounts").ToString());//银行账号
                values.Add(Form.lblKtype.Text);//发货仓库
                values.Add(Form.lblEtype.Text);//经手人
                values.Add(Form.lblDiscount.Text);//整单折扣
                values.Add(CustomString.Empty(Form.MaWipeMoney.Text) ? "0" : Form.MaWipeMoney.Text);//本单优惠
                values.Add(Form.lblVipCardID.Text);//会员卡号
                values.Add(vipName);//持卡人
                values.Add(vipTel);//持卡人电话
                values.Add(vipAdd);//会员卡地址

                // When points are shown, a new bill (vchCode 0) prints the label's balance and a
                // stored bill prints "/". When points are hidden the slot is empty but still
                // present, so the later slots keep their positions.
                if (!Form.lblGather.IsVisible)
                {
                    values.Add(string.Empty);
                }
                else
                {
                    values.Add(vchCode == 0 ? Form.lblGather.Text : "/");
                }
                // The integral lookup uses reVchCode for a new bill. For example, vchCode 0 with
                // reVchCode 120 queries bill 120, while a stored bill 75 queries 75. A null result
                // prints 0.
                int id = vchCode == 0 ? reVchCode : vchCode;
                var result = Service.GetIntegralDetail(id.ToString(), ((int)vchType).ToString());
                decimal integral = result == null ? 0 : FormatData.GetHashObject<decimal>(result, "integral", 0);
                values.Add(FormatData.FormatTotal(integral).ToString());//本单积分
                // Cumulative spend prints only for a new bill and is "/" otherwise. A null or
                // empty NowTotal counts as 0.
                decimal AlistTotals = decimal.Parse(NowTotal == null || CustomString.Empty(NowTotal) ? "0" : NowTotal);
                values.Add(vchCode == 0 ? FormatData.FormatTotal(AlistTotals).ToString() : "/");//累计消费金额
                values.Add(vchCode == 0 ? Form.lblVipSaveTotal.IsVisible ? Form.lblVipSaveTotal.Text : string.Empty : "/");
                // Stored-value consumption is negated on returns, so dSaveTotal "30" prints -30.
                // The following slot prints the shown balance minus dSaveTotal; for example,
                // balance 70 and dSaveTotal 30 prints 40. Both slots are empty when the balance
                // label is hidden.
                decimal lsSaveTotal = decimal.Parse(dSaveTotal == null ? "0" : dSaveTotal);
                lsSaveTotal = vchType == VchType.TheRetailBill ? -lsSaveTotal : lsSaveTotal;
                values.Add(Form.lblVipSaveTotal.IsVisible ? FormatData.FormatTotal(lsSaveTotal).ToString() : string.Empty);
                decimal _Od = CustomString.Empty(Form.lblVipSaveTotal.Text.Trim()) ? 0 : decimal.Parse(Form.lblVipSaveTotal.Text.Trim());
                decimal _Old = CustomString.Empty(dSaveTotal) ? 0 : decimal.Parse(dSaveTotal);
                decimal dOt = _Od - _Old;
                values.Add(Form.lblVipSaveTotal.IsVisible ? FormatData.FormatTotal(dOt).ToString() : string.Empty);
                values.Add(this.AccountMutiPrintData == null ? string.Empty : AccountMutiPrintData);
                values.Add(ClientBillUtils.GetVipMultPayPrint(VipMultDataSource));
                // The totals below are parsed from the form's summary boxes with StringToDecimal,
                // falling back to 0, so a blank box prints as zero.
                values.Add(FormatData.FormatQty(FormatData.StringToDecimal(Form.HjQty.Text, 0)).ToString());//合计数量
                values.Add(FormatData.FormatTotal(FormatData.StringToDecimal(Form.DiscoutTotal.Text, 0)).ToString());//折让
                values.Add(FormatData.FormatTotal(FormatData.StringToDecimal(Form.MaWipeMoney.Text, 0)).ToString());//抹零
                values.Add(FormatData.FormatTotal(FormatData.StringToDecimal(Form.ShTotal.Text, 0)).ToString());//实收
                values.Add(FormatData.FormatTotal(FormatData.StringToDecimal(Form.ZlTotal.Text, 0)).ToString());//找零
                values.Add(FormatData.FormatTotal(FormatData.StringToDecimal(dCash == null ? string.Empty : dCash, 0)).ToString());//收现
                values.Add(SysData.CompanyFullname);
                values.Add(SysData.Telephone);
                values.Add(SysData.Address);
                values.Add(SysData.SBank);
                values.Add(SysData.TaxNo);
                values.Add(SysData.FaxNo);
                values.Add(PromotionMessage);
                if (billOpenState != BillOpenState.Create)
                {
                    // A stored bill's QR text joins vchCode, the numeric bill type and the receipt
                    // number with "@"; for example, vchCode 120 gives "120@" + type + "@" +
                    // number. A new bill uses the QRContent prepared before printing.
                    values.Add(vchCode + "@" + (int)vchType + "@" + number);  //二维码
                }
                else
                {
                    values.Add(QRContent);
                }
                tagValues = values.ToArray();
                // Edition 4 adds location code and name columns, in the order of the static form's
                // columns.
                string[] printColValues;
                List<string> detail = new List<string>();
                // Each grid row adds a fixed run of fields in column order: 16 per row, or 18 when
                // TraDevVersion is 4. The array length is therefore the row count times that
                // width. The first field is __rowIndex plus 1, so numbering on the receipt starts
                // at 1.
                var list = Form.Grid.SaveData();
                foreach (IHashObject item in list)
                {
                    detail.Add(((decimal)item.GetValue<decimal>("__rowIndex") + 1).ToString());
                    detail.Add(item.GetValue<string>("pusercode", string.Empty));
                    detail.Add(item.GetValue<string>("pfullname", string.Empty));
                    if (SysData.TraDevVersion == 4)
                    {
                        detail.Add(item.GetValue<string>("kwusercode", string.Empty));
                        detail.Add(item.GetValue<string>("kwfullname", string.Empty));
                    }
                    detail.Add(item.GetValue<string>("uname"));
                    detail.Add(FormatData.FormatQty(item.GetValue<decimal>("qty", 0)).ToString());
                    detail.Add(FormatData.FormatPrice(item.GetValue<decimal>("price", 0)).ToString());
                    detail.Add(FormatData.FormatTotal(item.GetValue<decimal>("total", 0)).ToString());
                    detail.Add(FormatData.FormatDiscountPer(item.GetValue<decimal>("discount", 0)).ToString());
                    detail.Add(FormatData.FormatPrice(item.GetValue<decimal>("discountprice", 0)).ToString());
                    detail.Add(FormatData.FormatTotal(item.GetValue<decimal>("discounttotal", 0)).ToString());
                    detail.Add(item.GetValue<string>("prodate", string.Empty));
                    detail.Add(item.GetValue<string>("blockno", string.Empty));
                    detail.Add(FormatData.FormatTotal(item.GetValue<decimal>("retailprice", 0)).ToString());
                    detail.Add(item.GetValue<string>("vchmemo") == null ? string.Empty : item.GetValue<string>("vchmemo"));
                    detail.Add(item.GetValue<string>("pstutas"));
                    detail.Add(item.GetValue<string>("ubarcode", String.Empty));
                }
                printColValues = detail.ToArray();
                ClientBillUtils.PosPrintConfig(name, isDesgin, tagValues, printColValues);
                QRContent = string.Empty;
            }
            catch (Exception exp)
            {
                GraspMessageBox.Show(exp.Message);
            }
        }
        internal void InitColumns()
        {
            // Registers the grid columns through RetailHelper in display order: product lookup
            // (plus location lookup on TraDevVersion 4), then product id, code and name, location
            // fields on 4, unit and batch dates, the quantity columns, price and discount columns,
            // memo, status, retail price and barcode. The trailing untitled entries carry row
            // fields read elsewhere in this class, such as unit, promovchcode and ptypeidtype.
            retailHelper.AddColCon(retailHelper.PtypeXWBaseInfoColumn(string.Empty, "pusercode,pfullname,unit2", true), "Grid");
            if (SysData.TraDevVersion == 4)
                retailHelper.AddColCon(retailHelper.KwtypeXWBaseInfoColumn(string.Empty, "kwusercode,kwfullname", true), "Grid");

            retailHelper.AddColCon(retailHelper.TextColumn("商品ID", "ptypeid", false, 120, true), "Grid");
            var pusercodeColumn = retailHelper.TextColumn("商品编号", "pusercode", true, 120, true);
            pusercodeColumn.BasicType = BasicType.String;
            pusercodeColumn.FieldsList = FieldsList.Query;
            retailHelper.Add(pusercodeColumn, "Grid");
            var pfullnameColumn = retailHelper.TextColumn("商品全名", "pfullname", true, 155, true);
            pfullnameColumn.BasicType = BasicType.String;
            pfullnameColumn.FieldsList = FieldsList.QueryFullName;
            retailHelper.Add(pfullnameColumn, "Grid");
            if (SysData.TraDevVersion == 4)
            {
                retailHelper.AddColCon(retailHelper.TextColumn(SysData.KwTypeName + "ID", "kwtypeid", false, 120, true), "Grid");
                retailHelper.AddColCon(retailHelper.TextColumn(SysData.KwTypeName + "编号", "kwusercode", true, 120, true), "Grid");
                retailHelper.AddColCon(retailHelper.TextColumn(SysData.KwTypeName + "名称", "kwfullname", true, 120, true), "Grid");
            }

            retailHelper.Add(retailHelper.TextColumn("单位", "uname", true, 120, true), "Grid");
            retailHelper.Add(retailHelper.TextColumn("生产日期", "prodate", true, 120, true), "Grid");
            retailHelper.Add(retailHelper.TextColumn("有效期至", "usefulenddate", true, 120, true), "Grid");
            retailHelper.Add(retailHelper.TextColumn("批号", "blockno", true, 120, true), "Grid");

            // The quantity columns depend on TraDevVersion. Version 2 puts the whole-piece
            // quantity, detail code and total pieces before qty; version 1 adds a side-unit
            // quantity after qty; any other value shows qty alone.
            switch (SysData.TraDevVersion)
            {
                case 2:
                    retailHelper.Add(retailHelper.NumberColumn("整件数量", "pgholqty", ColumnSummaryKind.Sum, "qty", true, HorizontalAlignment.Left, true), "Grid");
                    retailHelper.Add(retailHelper.BillPGManCodeMangeColumn("明细码", "pgdetail", true, true), "Grid");
                    retailHelper.Add(retailHelper.NumberColumn("总件数", "pgholinqty", ColumnSummaryKind.Sum, "qty", true, HorizontalAlignment.Left, true), "Grid");
                    retailHelper.Add(retailHelper.NumberColumn("数量", "qty", ColumnSummaryKind.Sum, "qty", true, HorizontalAlignment.Left, true), "Grid");
                    break;
                case 1:
                    retailHelper.Add(retailHelper.NumberColumn("数量", "qty", ColumnSummaryKind.Sum, "qty", true, HorizontalAlignment.Left, true), "Grid");
                    retailHelper.Add(retailHelper.NumberColumn("副单位数量", "sideqty", ColumnSummaryKind.Sum, "qty", true, HorizontalAlignment.Left, true), "Grid");
                    break;
                default:
                    retailHelper.Add(retailHelper.NumberColumn("数量", "qty", ColumnSummaryKind.Sum, "qty", true, HorizontalAlignment.Left, true), "Grid");
                    break;
            }
            // Price, discount and discounted-price columns average in the summary row, and amount
            // columns sum. GridSummaryChanged reacts to those summaries.
            retailHelper.Add(retailHelper.NumberColumn("单价", "price", ColumnSummaryKind.Avg, "price", true, HorizontalAlignment.Left, true), "Grid");
            retailHelper.Add(retailHelper.NumberColumn("金额", "total", ColumnSummaryKind.Sum, "total", true, HorizontalAlignment.Right, true), "Grid");
            retailHelper.Add(retailHelper.NumberColumn("折扣", "discount", ColumnSummaryKind.Avg, "discount", true, HorizontalAlignment.Left, true), "Grid");
            retailHelper.Add(retailHelper.NumberColumn("折后单价", "discountprice", ColumnSummaryKind.Avg, "price", true, HorizontalAlignment.Left, true), "Grid");
            retailHelper.Add(retailHelper.NumberColumn("折后金额", "discounttotal", ColumnSummaryKind.Sum, "total", true, HorizontalAlignment.Right, true), "Grid");
            retailHelper.Add(retailHelper.TextColumn("单据备注", "vchmemo", true, 120, true), "Grid");
            retailHelper.Add(retailHelper.TextColumn("状态", "pstutas", true, 120, true), "Grid");
            retailHelper.Add(retailHelper.NumberColumn("零售价", "retailprice", ColumnSummaryKind.Avg, "price", true, HorizontalAlignment.Left, true), "Grid");
            retailHelper.Add(retailHelper.TextColumn("条码", "ubarcode", true, 120, true), "Grid");
            retailHelper.AddColCon(retailHelper.TextColumn(String.Empty, "costprice", false, 120, true), "Grid");
            retailHelper.AddColCon(retailHelper.TextColumn(String.Empty, "costtotal", false, 120, true), "Grid");
            retailHelper.AddColCon(retailHelper.TextColumn(String.Empty, "urate", false, 120, true), "Grid");
            retailHelper.AddColCon(retailHelper.TextColumn(String.Empty, "unit", false, 120, true), "Grid");
            retailHelper.AddColCon(retailHelper.TextColumn(String.Empty, "zerocostprice", false, 120, true), "Grid");
            retailHelper.AddColCon(retailHelper.TextColumn(String.Empty, "promovchcode", false, 120, true), "Grid");
            retailHelper.AddColCon(retailHelper.TextColumn(String.Empty, "vipcardid", false, 120, true), "Grid");
            retailHelper.AddColCon(retailHelper.TextColumn(String.Empty, "ordercode", false, 120, true), "Grid");
            retailHelper.AddColCon(retailHelper.TextColumn(String.Empty, "orderdlycode", false, 120, true), "Grid");
            retailHelper.AddColCon(retailHelper.TextColumn(String.Empty, "ordervchtype", false, 120, true), "Grid");
            retailHelper.AddColCon(retailHelper.TextColumn(String.Empty, "goodsno", false, 120, true), "Grid");
            retailHelper.AddColCon(retailHelper.TextColumn(String.Empty, "dlyorder", false, 120, true), "Grid");
            retailHelper.AddColCon(retailHelper.TextColumn(String.Empty, "promotype", false, 120, true), "Grid");
            retailHelper.AddColCon(retailHelper.TextColumn(String.Empty, "ptypeidtype", false, 120, true), "Grid");

        }

        /// <summary>
        /// Prepares the grid before the page shows. The helper is created first because column
        /// setup goes through it. The grid config id combines the action's type-name hash with the
        /// bill type, so sale and return pages keep separate layouts. If reading the configured
        /// column names throws, loading stops quietly: no columns are added, and vchcode and
        /// billopenstate are not read from PageParams.
        /// </summary>
        internal void FormLoading(object sender, EventArgs e)
        {
            retailHelper = new RetailHelper(this);
            vchType = (VchType)PageParams.GetValue<int>("vchtype", 0);
            retailHelper.ClearAll(Form.Grid, true);
            Form.Grid.ConfigID = this.GetType().FullName.GetHashCode() + (int)vchType;

            try
            {
                retailHelper.GetConfigColumnName((int)vchType, 0);
            }
            catch
            {
                return;
            }

            InitColumns();

            IsDiscountColumnVisible = ClientBillUtils.GirdColumnIsVisible(Form.Grid, "discount");
            // Users who fail the view check for permission 426 cannot export the grid.
            if (!LimitUtils.Limit(426, OperatorLimit.View, 0))
            {
                Form.Grid.AllowExport = false;
            }
            vchCode = PageParams.GetValue<int>("vchcode", 0);
            billOpenState = (BillOpenState)PageParams.GetValue<int>("billopenstate", 0);
        }

        internal void FormLoaded(object sender, EventArgs e)
        {
            BindShortCutKeysEvent();
        }

        private void BindShortCutKeysEvent()
        {
            // Each on-screen function button calls the same RetailHelper action that
            // DoHotKeySelect reaches for that key name. BACK passes the literal "BACK", as the
            // hotkey path does.
            Form.VIPKEY.Click += (s, e) => retailHelper.ChangeVipCard();
            Form.QTYKEY.Click += (s, e) => retailHelper.ChangeQty();
            Form.PRICEKEY.Click += (s, e) => retailHelper.ChangePrice();
            Form.DEFDISCOUNTKEY.Click += (s, e) => retailHelper.DefDisCount();
            Form.DELPTYPEKEY.Click += (s, e) => retailHelper.DeletePtype();
            Form.BACKKEY.Click += (s, e) => retailHelper.OpenSelectMode("BACK");
            Form.DELVCHKEY.Click += (s, e) => retailHelper.DeleteTheVch();
            Form.GETKEY.Click += (s, e) => retailHelper.DoHangOrGetBill();
            Form.GAINKEY.Click += (s, e) => retailHelper.DoLeoGain();
            Form.LEAVEKEY.Click += (s, e) => LeaveWork();
            Form.RePrint.Click += (s, e) => RetailRePrint();
        }

        private void DoTimer(object sender, EventArgs e)
        {
            // Uses the local clock, not ServerDateTime, in ISO date form and 24-hour time. The
            // promotion queries take their bill date from this label.
            Form.lblDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            Form.lblTime.Text = DateTime.Now.ToString("HH:mm:ss");
        }

        #region 功能快捷键

        //设置
        internal void HotKeyF1(object sender, EventArgs e)
        {
            // This handler and the F2, F3, F5 to F8, F10, F11 and F12 handlers return straight
            // away while the bill is opened for viewing only. F4 checks billCurrentState instead.
            if (billOpenState == BillOpenState.ShowDone)
            {
                return;
            }
            // Opens the hotkey settings dialog. On OK the service returns the key texts, and each
            // button named by a prefix plus "KEY" gets the text stored under that prefix plus
            // "text"; for example, "vip" sets VIPKEY from "viptext". Each prefix must name an
            // existing button, because FindControl's result is used directly. Closing the dialog
            // sends focus back to the input box.
            RetailHotKeyAction action = new RetailHotKeyAction();
            action.ExecuteModal();
            action.Form.Ok += delegate
            {
                Service.RinghtHotKey(keys =>
                {
                    string[] prxs = new[] { "vip", "qty", "price", "defdiscount", "delptype", "back", "delvch", "hang", "get", "gain", "leave" };
                    for (int i = 0; i < prxs.Length; i++)
                    {
                        Form.FindControl<GraspButton>(prxs[i].ToUpper() + "KEY").Text = keys.GetValue<string>(prxs[i] + "text");
                    }
                });

            };
            action.Form.Closed += delegate
            {
                Form.InputCode.Focus(true);
            };
        }

        internal void HotKeyF2(object sender, EventArgs e)
        {
            if (billOpenState == BillOpenState.ShowDone)
            {
                return;
            }
            //切换会员
            DoHotKeySelect(string.Empty, "VIP");
        }

        internal void HotKeyF3(object sender, EventArgs e)
        {
            if (billOpenState == BillOpenState.ShowDone)
            {
                return;
            }
            //单据删除/清空
            DoHotKeySelect(string.Empty, "DELVCH");
        }

        //改价
        internal void HotKeyF6(object sender, EventArgs e)
        {
            if (billOpenState == BillOpenState.ShowDone)
            {
                return;
            }
            DoHotKeySelect(string.Empty, "PRICE");
        }

        //数量
        internal void HotKeyF7(object sender, EventArgs e)
        {
            if (billOpenState == BillOpenState.ShowDone)
            {
                return;
            }
            DoHotKeySelect(string.Empty, "QTY");
        }

        //提单
        internal void HotKeyF8(object sender, EventArgs e)
        {
            if (billOpenState == BillOpenState.ShowDone)
            {
                return;
            }
            DoHotKeySelect(string.Empty, "GET");
        }

        //补打小票
        internal void HotKeyF10(object sender, EventArgs e)
        {
            if (billOpenState == BillOpenState.ShowDone)
            {
                return;
            }
            // Reprint is queued through the dispatcher instead of opening its dialog inside the
            // key handler.
            Form.Dispatcher.BeginInvoke(() => RetailRePrint());
        }

        //删除商品
        internal void HotKeyF11(object sender, EventArgs e)
        {
            if (billOpenState == BillOpenState.ShowDone)
            {
                return;
            }
            DoHotKeySelect(string.Empty, "DELPTYPE");
        }

        //优惠
        internal void HotKeyF12(object sender, EventArgs e)
        {
            if (billOpenState == BillOpenState.ShowDone)
            {
                return;
            }
            DoHotKeySelect(string.Empty, "GAIN");
        }

        //切换查询方式
        internal void HotKeyF5(object sender, EventArgs e)
        {
            if (billOpenState == BillOpenState.ShowDone)
            {
                return;
            }
            // Cycles between the two LeoStatus captions: 0 becomes 1, and 1 becomes 2, which wraps
            // back to 0.
            fStatus += 1;
            if (billCurrentState == BillCurrentState.ShowDone)
            {
                return;
            }
            if (fStatus == 2)
            {
                fStatus = 0;
            }
            Form.lblQueryStaus.Text = this.LeoStatus[fStatus];
        }
        #endregion

        internal void FormKeyDown(object sender, KeyEventArgs e)
        {
            // Arrow keys move the grid selection from anywhere on the form. Up stops at the first
            // row because index 0 minus 1 is negative; Down moves to the first column of the next
            // row.
            var index = Form.Grid.SelectedRowIndex;
            if (e.Key == Key.Up)
            {
                if (index - 1 < 0)
                {
                    return;
                }
                Form.Grid.SetSelectedRowIndex(index - 1, false);
            }
            if (e.Key == Key.Down)
            {
                Form.Grid.FocusNextRowFirstColumn();
            }
        }

        /// <summary>
        /// Left re-focuses the input box. Enter dispatches the trimmed text: under hotkey style 1,
        /// text longer than three characters goes straight to product search, since shorter text
        /// was already tried as a keyword while typing; otherwise DoHotKeySelect looks it up with
        /// Enter as the key. Escape closes a view-only bill, does nothing more on a sale bill, and
        /// turns an empty return bill back into a new sale bill.
        /// </summary>
        internal void InputCodeKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Left)
            {
                Form.InputCode.Focus(true);
                return;
            }
            if (e.Key == Key.Enter)
            {
                string key = Form.InputCode.Text.Trim();
                if (CustomString.Empty(key))
                {
                    return;
                }
                if (key.Length > 3 && Service.GetHotKeyStyle() == 1)
                {
                    retailHelper.SelectPtype(key);
                    Form.InputCode.Text = string.Empty;
                }
                else
                {
                    DoHotKeySelect(key, string.Empty, Key.Enter);
                }
                return;
            }
            if (e.Key == Key.Escape)
            {
                if (billCurrentState == BillCurrentState.ShowDone)
                {
                    Form.Close();
                }

                if (vchType == VchType.RetailBill)
                {
                    return;
                }

                // A return bill that has rows cannot be left. An empty one saves the grid config,
                // resets the page type to sale, refreshes the form and reloads a blank sale bill
                // with code 0.
                var list = Form.Grid.SaveData();
                if (list.Count == 0)
                {
                    billOpenState = BillOpenState.ShowDone;
                    Form.PageParams["vchtype"] = (int)VchType.RetailBill;
                    Form.Grid.SaveGridConfig();
                    Form.Refresh();
                    LoadBillData(VchType.RetailBill, 0);
                }
                else
                {
                    string str = "当前单据没有完成，不能退出。";
                    GraspMessageBox.Show(str, () =>
                    {
                        //强制重获焦点
                        Form.InputCode.Focus(true);
                    });
                }
            }

        }

        /// <summary>
        /// Prepares a product row before it enters the grid. It fills in product fields, gives the
        /// row a default quantity of 1, keeps price and preprice4 within plus or minus
        /// 1,000,000,000, sets discount 1 on positive quantities when the discount column is
        /// visible, then applies the tracked price and recomputes the row from qty.
        /// </summary>
        public void ToRowData(IHashObject data)
        {
            int id = 0;
            ClientBillUtils.SetPtypeValue(data, data.GetValue<string>("ptypeid"), data.GetValue<int>("ucode"), false);
            // The quantity default depends on TraDevVersion. On 2, a zero quantity becomes 1 only
            // when pgmancode is 0, and pgmancode 2 forces 1 on returns. On 3, a zero quantity
            // becomes 1 only when snmancode is 0. Otherwise any zero quantity becomes 1.
            switch (SysData.TraDevVersion)
            {
                case 2:
                    if (data.GetValue<decimal>("pgmancode", 0) == 0 && data.GetValue<decimal>("qty", 0) == 0)
                    {
                        data["qty"] = 1;
                    }
                    if (data.GetValue<decimal>("pgmancode", 0) == 2 && vchType == VchType.TheRetailBill)
                    {
                        data["qty"] = 1;
                    }
                    break;
                case 3:
                    if (data.GetValue<decimal>("snmancode", 0) == 0 && data.GetValue<decimal>("qty", 0) == 0)
                    {
                        data["qty"] = 1;
                    }
                    break;
                default:
                    if (data.GetValue<decimal>("qty", 0) == 0)
                    {
                        data["qty"] = 1;
                    }
                    break;
            }

            var list = Form.Grid.SaveData();
            foreach (IHashObject item in list)
            {
                if (item.GetValue<string>("ptypeid", string.Empty) == string.Empty)
                {
                    break;
                }
                id += 1;
            }
            // For example, a looked-up price of 2,000,000,000 is stored as 1,000,000,000, and
            // -5,000,000,000 is stored as -1,000,000,000.
            if (data.GetValue<decimal>("price", 0) > 1000000000)
            {
                data["price"] = 1000000000m;
            }
            if (data.GetValue<decimal>("price", 0) < -1000000000)
            {
                data["price"] = -1000000000m;
            }
            if (data.GetValue<decimal>("preprice4", 0) > 1000000000)
            {
                data["preprice4"] = 1000000000m;
            }
            if (data.GetValue<decimal>("preprice4", 0) < -1000000000)
            {
                data["preprice4"] = -1000000000m;
            }

            if (ClientBillUtils.GirdColumnIsVisible(Form.Grid, "discount"))
            {
                if (data.GetValue<decimal>("qty") > 0)
                {
                    data["discount"] = 1;
                }
            }
            retailHelper.GetOneTrackPrice(data);
            ClientBillUtils.RowComput(data, "qty");
        }

        /// <summary>
        /// 处理快键功能
        /// </summary>
        /// <param name="aStr"></param>
        /// <param name="defaultKey"></param>
        private void DoHotKeySelect(string aStr, string defaultKey = "", Key pressedKey = Key.LeftAlt)
        {
            // Maps typed text or a fixed key name to an action. Without defaultKey it fetches the
            // keyword table and drops entries that do not apply to the TraDevVersion: ksideqty on
            // 0 to 3, and sninput as well on 0 and 2. It then takes the first key whose value
            // equals aStr ignoring case, upper-cased. If nothing matches, the key becomes PTYPE, a
            // product search for aStr.
            string hotKeyStr = string.Empty;
            if (string.IsNullOrEmpty(defaultKey))
            {
                IHashObject keyWords = Service.GetKeyWords();
                switch (SysData.TraDevVersion)
                {
                    case 0:
                    case 2:
                        keyWords.Remove("ksideqty");
                        keyWords.Remove("sninput");
                        break;
                    case 3:
                        keyWords.Remove("ksideqty");
                        break;
                    case 1:
                        keyWords.Remove("ksideqty");
                        break;
                }
                foreach (var item in keyWords)
                {
                    if (item.Value.ToString().ToUpper() == aStr.ToUpper())
                    {
                        hotKeyStr = item.Key.ToUpper();
                        break;
                    }
                }
            }
            else
            {
                hotKeyStr = defaultKey;
            }

            if (CustomString.Empty(hotKeyStr))
            {
                //按商品处理
                hotKeyStr = "PTYPE";
            }
            // Under hotkey style 1, unmatched text typed without Enter returns here, before the
            // clear at the end, so the characters stay in the box and typing can continue.
            if (Service.GetHotKeyStyle() == 1 && hotKeyStr.Equals("PTYPE") && pressedKey != Key.Enter)
                return;
            // Each case hands off to RetailHelper or to a method of this class. A key name that
            // matches no case does nothing apart from the input clear below.
            switch (hotKeyStr)
            {
                case "BTYPE":
                    retailHelper.ChangeBtype();
                    break;
                case "KTYPE":
                    retailHelper.ChangeKtype();
                    break;
                case "ETYPE":
                    retailHelper.ChangeEtype();
                    break;
                case "MONEY":
                    retailHelper.OpenBoxMoney();
                    break;
                case "PTYPE":
                    retailHelper.SelectPtype(aStr);
                    break;

                //会员卡
                case "VIP":
                    retailHelper.ChangeVipCard();
                    break;
                //数量
                case "QTY":
                    retailHelper.ChangeQty();
                    break;
                //单价
                case "PRICE":
                    retailHelper.ChangePrice();
                    break;
                //折扣
                case "DISCOUNT":
                    retailHelper.ChangeDiscount();
                    break;
                //计量单位
                case "UNIT":
                    retailHelper.ChangeUnit();
                    break;
                //单据删除/清空
                case "DELVCH":
                    retailHelper.DeleteTheVch();
                    break;
                //删除商品
                case "DELPTYPE":
                    retailHelper.DeletePtype();
                    break;
                case "BACK":
                    retailHelper.OpenSelectMode(hotKeyStr);
                    break;
                case "LOCK":
                    retailHelper.SafeLock();
                    break;
                //挂提
                case "GET":
                    retailHelper.DoHangOrGetBill();
                    break;
                //序列号录入解析方式
                case "SNINPUT":
                    // The same key name does different work per TraDevVersion: 3 changes SN input
                    // parsing, 4 opens the location picker for the selected row, and 1 changes the
                    // side quantity. Other versions do nothing.
                    if (SysData.TraDevVersion == 3)
                    {
                        retailHelper.ChangeSnInput();
                    }
                    else if (SysData.TraDevVersion == 4)
                    {
                        ShowKwTc(Form.Grid, Form.Grid.SelectedRowData);
                    }
                    else if (SysData.TraDevVersion == 1)
                    {
                        retailHelper.ChangeSideQty();
                    }
                    break;

                //整单折扣
                case "DEFDISCOUNT":
                    retailHelper.DefDisCount();
                    break;
                case "LEAVE":
                    //交班
                    LeaveWork();
                    break;
                //优惠
                case "GAIN":
                    retailHelper.DoLeoGain();
                    break;
                //零头抹零
                case "MANUALWIPE":
                    retailHelper.RetailZreo();
                    break;
                case "PTYPEJOB":
                    // Manual batch entry is offered only on sale bills. Returns clear the input
                    // and report that a batch return must be taken from an existing bill.
                    if (vchType == VchType.RetailBill)
                    {
                        retailHelper.OpenPtypeInfo();
                    }
                    else
                    {
                        Form.InputCode.Text = string.Empty;
                        UIUtils.CheckError(true, "零售退货不支持手动录入批次,请选择调单退货！");
                    }
                    break;
            }
            // Reached after any case that returns normally, including key names that matched no
            // case, so the box is ready for the next entry.
            Form.InputCode.Text = string.Empty;
        }

        /// <summary>
        /// Lets the user pick a storage location for the selected row. Nothing happens for an empty
        /// row or for a product where ClientBillUtils.IsKwManCode returns false. The selector drops
        /// its category and alias units and is filtered by the row's product, the bill's warehouse
        /// and mode KW. On OK, products with costmode 3 go on to batch selection; other rows are
        /// written straight back to the selected grid row.
        /// </summary>
        public void ShowKwTc(DataGrid grid, IHashObject rowData)
        {
            if (rowData == null || rowData.Count == 0)
                return;
            if (!ClientBillUtils.IsKwManCode(rowData.GetValue<string>("ptypeid", String.Empty)))
                return;
            grid.FindColumn("kwusercode");
            TcBasePageAction action = new TcBasePageAction();
            var kwTypeEdit = new GraspXWSelectorEdit();
            kwTypeEdit.TypeName = "kwtype";
            var mode = GraspSelectorManager.FindSelector("kwtype", "kwtype");
            mode.Units.Remove(GraspControls.Tc.SelectorUnit.Category);
            mode.Units.Remove(GraspControls.Tc.SelectorUnit.Alias);
            kwTypeEdit.Mode = mode;
            action.Form.Tag = kwTypeEdit;
            kwTypeEdit.Mode.Param["ptypeid"] = rowData.GetValue<string>("ptypeid", string.Empty);
            kwTypeEdit.Mode.Param["ktypeid"] = ktypeid;
            kwTypeEdit.Mode.Param["smode"] = "KW";
            action.PageParams["basetype"] = "kw";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var returnrowdatalist = ((TcBasePageAction)action.Form.Action).ReturnRowDataList;
                // Only the first returned row is used, so the OK result must contain at least one
                // row.
                var temphash = returnrowdatalist[0];
                rowData["kwtypeid"] = temphash.GetValue<string>("kwtypeid", string.Empty);
                rowData["kwusercode"] = temphash.GetValue<string>("kwusercode", string.Empty);
                rowData["kwfullname"] = temphash.GetValue<string>("kwfullname", string.Empty);
                ClientBillUtils.SetKwUcodeValue(rowData, temphash);
                if (rowData.GetValue<int>("costmode", 0) == 3)
                {
                    ShowBatchPtype(grid, rowData);
                }
                else
                {
                    grid.ModifySelectedRowData(rowData);
                }
            };
        }

        /// <summary>
        /// Prepares the batch dialog with the product, the bill's warehouse, the chosen location,
        /// kwmancode, an empty customer and pubmode G. On TraDevVersion 4, a showBatchFlag of 0 or
        /// more applies the batch data without showing the dialog. A negative flag, or any other
        /// version, shows the dialog, and both OK and Cancel then apply GoodsTemp to the row.
        /// </summary>
        private void ShowBatchPtype(DataGrid grid, IHashObject rowData)
        {
            PtypeGoodsBacthAction goodsBathAction = new CarpaClient.Other.PtypeGoodsBacthAction();
            goodsBathAction.PageParams["ptypeid"] = rowData.GetValue<string>("ptypeid");
            goodsBathAction.PageParams["ktypeid"] = this.ktypeid;
            goodsBathAction.PageParams["kwtypeid"] = rowData.GetValue<string>("kwtypeid", String.Empty);
            goodsBathAction.PageParams["btypeid"] = String.Empty;
            goodsBathAction.PageParams["pubmode"] = "G";
            goodsBathAction.PageParams["kwmancode"] = rowData.GetValue<int>("kwmancode", 0);

            #region 添加批次对话框确定前的判断
            if (SysData.TraDevVersion == 4)
            {
                int showBatchFlag = goodsBathAction.GetShowBatchFlag();
                if (showBatchFlag > 0)
                {
                    GetBatchData(grid, rowData, goodsBathAction);
                    return;
                }
                else if (showBatchFlag == 0)
                {
                    GetBatchData(grid, rowData, goodsBathAction);
                    return;
                }
            }

            #endregion
            goodsBathAction.ExecuteModal();
            goodsBathAction.Form.Ok += (sender1, e1) =>
            {
                GetBatchData(grid, rowData, goodsBathAction);
            };
            //批次关闭后刷新相关效期
            goodsBathAction.Form.Cancel += (sender1, e1) =>
            {
                GetBatchData(grid, rowData, goodsBathAction);
            };
        }

        /// <summary>
        /// Copies the chosen batch from GoodsTemp into the row: production and expiry dates, batch
        /// number, batch id, goodsorder into goodsno, and cost price. The row is then written to
        /// the grid's selected row, which must still be the row passed in.
        /// </summary>
        private void GetBatchData(DataGrid grid, IHashObject rowData, PtypeGoodsBacthAction goodsBathAction)
        {
            rowData["prodate"] = goodsBathAction.GoodsTemp.GetValue<string>("prodate", string.Empty);
            rowData["usefulenddate"] = goodsBathAction.GoodsTemp.GetValue<string>("usefulenddate");
            rowData["blockno"] = goodsBathAction.GoodsTemp.GetValue<string>("blockno");
            rowData["goodsbatchid"] = goodsBathAction.GoodsTemp.GetValue<string>("goodsbatchid", string.Empty);
            rowData["goodsno"] = goodsBathAction.GoodsTemp.GetValue<string>("goodsorder");
            rowData["costprice"] = goodsBathAction.GoodsTemp.GetValue<string>("costprice");
            grid.ModifySelectedRowData(rowData);
        }
        /// <summary>
        /// Ends the cashier's shift. It is refused while a member card is set or the grid has rows.
        /// Without a shift record (fWorkNum 0), a return page is reset to a blank sale bill and the
        /// page closes. Otherwise the hand-over dialog opens, and once the user confirms, the
        /// service reports whether hung bills exist for the shift before the record is closed and
        /// the report printed.
        /// </summary>
        public void LeaveWork()
        {
            //选中交班菜单
            if (FVipNo != 0 || Form.Grid.SaveData().Count > 0)
            {
                string str = "当前单据没有完成，不能交班。";
                GraspMessageBox.Show(str, () =>
                {
                    Form.InputCode.Focus(true);
                });
                return;
            }

            if (fWorkNum == 0)
            {
                if (vchType != VchType.RetailBill)
                {
                    Form.PageParams["vchtype"] = (int)VchType.RetailBill;
                    Form.Grid.SaveGridConfig();
                    Form.Refresh();
                    LoadBillData(VchType.RetailBill, 0);
                }
                Form.Close(true);
            }
            else
            {
                LeaveWorkAction action = new LeaveWorkAction();
                action.PageParams["worknum"] = fWorkNum;
                action.PageParams["menid"] = menID;
                action.FormParams["men"] = menName;
                action.FormParams["pos"] = posName;
                action.FormParams["operator"] = UserInfo.UserName;
                action.Form.Ok += (sender, e) =>
                {
                    // OK is cancelled so the dialog stays open during the confirm prompts. It is
                    // closed explicitly only after the user agrees.
                    e.Cancel = true;
                    GraspMessageBox.Confirm("交班后将关闭零售POS界面，重新进入零售界面\r\n将开始新的班次，是否确认交班？", ok =>
                    {
                        if (!ok)
                        {
                            action.Form.btnOK.Focus();
                            return;
                        }
                        action.Form.Close();
                        Service.SelectDlyNdxRetailByWorkNum(fWorkNum, hasBill =>
                        {
                            if (!hasBill)
                            {
                                UpdateLeoWork();
                                LeavePrint(action);
                            }
                            else
                            {
                                // Hung bills for this shift must be deleted before the hand-over.
                                // Only after DeleteHangBillByWorkNum answers are the shift
                                // updated, the report printed and the page closed.
                                GraspMessageBox.Confirm("您还有挂单没有处理，交班后挂单将被清空，您确定要交班吗？", ok1 =>
                                {
                                    if (!ok1)
                                    {
                                        // Declining the hung-bill warning keeps the shift open. It
                                        // only resets a return page to a blank sale bill.
                                        if (vchType != VchType.RetailBill)
                                        {
                                            Form.PageParams["vchtype"] = (int)VchType.RetailBill;
                                            Form.Grid.SaveGridConfig();
                                            Form.Refresh();
                                            LoadBillData(VchType.RetailBill, 0);
                                        }
                                        return;
                                    }
                                    Service.DeleteHangBillByWorkNum(fWorkNum, nCount =>
                                    {
                                        UpdateLeoWork();
                                        LeavePrint(action);
                                        Form.Close(true);
                                    });
                                });
                            }
                        });
                    });
                };
                action.ExecuteModal();
            }
        }

        /// <summary>
        /// Prints the hand-over report only when the system setting leave_print is "1". After
        /// printing, users who pass the view check for permission 445 also get the cash box opened,
        /// and an exception from the box is turned into an error message.
        /// </summary>
        private void LeavePrint(LeaveWorkAction action)
        {
            if (SysData.GetSysData("leave_print").ToString() == "1")
            {
                action.PosPrint("零售交班", false);
                if (!LimitUtils.Limit(445, OperatorLimit.View, 0))
                {
                    return;
                }
                try
                {
                    this.Form.Pos.OpenCashBox();
                }
                catch
                {
                    UIUtils.CheckError(true, "打开钱箱失败！");
                }
            }
        }
        /// <summary>
        /// Closes the shift record through the service. When the returned count is 0, a return page
        /// is only reset to a blank sale bill. Any other count clears fWorkNum, resets a return
        /// page to a sale bill and closes the page.
        /// </summary>
        public void UpdateLeoWork()
        {
            Service.UpdateLeoWork(fWorkNum, nCount1 =>
            {
                if (nCount1 == 0)
                {
                    if (vchType != VchType.RetailBill)
                    {
                        LoadBillData(VchType.RetailBill, 0);
                    }
                }
                else
                {
                    fWorkNum = 0;
                    if (vchType != VchType.RetailBill)
                    {
                        LoadBillData(VchType.RetailBill, 0);
                    }
                    Form.Close(true);
                }
            });
        }

        internal void FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //标记窗口属于隐藏而不是关闭。
            e.Cancel = true;
            // A view-only bill closes at once, and a bill with rows cannot close. An empty return
            // bill turns back into a blank sale bill instead of closing, and an empty sale bill
            // closes, whatever fWorkNum holds.
            if (billCurrentState == BillCurrentState.ShowDone)
            {
                Form.Close(true);
                return;
            }
            var list = Form.Grid.SaveData();
            if (list.Count > 0)
            {
                string str = "当前单据没有完成，不能退出。";
                GraspMessageBox.Show(str, () =>
                {
                    //强制重获焦点
                    Form.InputCode.Focus(true);
                });
                return;
            }
            if (vchType == VchType.TheRetailBill)
            {
                billOpenState = BillOpenState.ShowDone;
                Form.PageParams["vchtype"] = (int)VchType.RetailBill;
                Form.Grid.SaveGridConfig();
                Form.Refresh();
                LoadBillData(VchType.RetailBill, 0);
                return;
            }
            if (list.Count == 0)
            {
                if (fWorkNum == 0)
                {
                    Form.Close(true);
                }
                else
                {
                    Form.Close(true);
                }
            }
        }

        /// <summary>
        /// Recalculates totals on each grid summary change. When a checkout has set IsFinish, the
        /// stored ShTotal is shown once and both values are reset, so the next summary change
        /// leaves the box alone.
        /// </summary>
        internal void GridSummaryChanged(object sender, EventArgs e)
        {
            retailHelper.CalcTotal();
            if (IsFinish)
            {
                Form.ShTotal.Text = FormatData.FormatTotal(ShTotal).ToString();
                ShTotal = 0;
                IsFinish = false;
            }
        }

        /// <summary>
        /// Toggles the selected row between gift and normal. It needs the view right for permission
        /// 858, and combined-promotion rows (ptypeidtype 1) cannot become gifts. Rows whose
        /// BillStateToInt is 0, 2 or 4 become gifts, with zero price, tax and totals, no promotion
        /// and discount 1. Any other state clears the status and takes the tracked price again.
        /// </summary>
        internal void HotKeyF4(object sender, EventArgs e)
        {

            if (!LimitUtils.Limit(858, OperatorLimit.View, 0))
            {
                GraspMessageBox.Show("您没有“赠送商品【查看执行】”权限！");
                return;
            }
            LargessFlag = true;
            if (billCurrentState == BillCurrentState.ShowDone)
            {
                return;
            }
            #region 赠送之切换
            var temp = Form.Grid.SelectedRowData;
            if (temp == null)
            {
                return;
            }
            string ptypeid = temp.GetValue<string>("ptypeid", string.Empty);
            string unit = temp.GetValue<string>("unit", string.Empty);
            if (CustomString.Empty(ptypeid))
            {
                return;
            }
            if (temp.GetValue<int>("ptypeidtype", 0) == 1)
            {
                GraspMessageBox.Show("组合促销商品，不能修改为赠品！");
                LargessFlag = false;
                return;
            }
            int billstate = ClientBillUtils.BillStateToInt(temp);
            int rowIndex = Form.Grid.SelectedRowIndex;
            switch (billstate)
            {
                case 0:
                case 2:
                case 4:
                    temp["pstutas"] = "赠品";
                    temp["discount"] = 1;
                    temp["taxrate"] = 0;
                    temp["price"] = 0;
                    temp["total"] = 0;
                    temp[ClientBillUtils.VchColConGetFeild("discountprice", Form.Grid)] = 0;
                    temp[ClientBillUtils.VchColConGetFeild("discounttotal", Form.Grid)] = 0;
                    temp["promovchcode"] = 0;
                    temp["vchmemo"] = "";
                    // The quantity promotions for the product are recounted in the row's unit
                    // before the row is written back, so a row that became a gift no longer counts
                    // toward them.
                    ClientBillUtils.RowComput(temp, "qty");
                    CalcPromoSingFullQty(ptypeid, unit);
                    Form.Grid.ModifyRowData(rowIndex, temp, true);
                    LargessFlag = false;
                    return;
                default:
                    temp["pstutas"] = string.Empty;
                    retailHelper.GetOneTrackPrice(temp);
                    ClientBillUtils.RowComput(temp, "qty");
                    CalcPromoSingFullQty(ptypeid, unit);
                    Form.Grid.ModifyRowData(rowIndex, temp, true);
                    LargessFlag = false;
                    break;
            }
            #endregion
        }

        internal void GridCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            // Rows of return bills are drawn in red, matching the red header set by SetRed.
            if (e.RowData == null) return;
            if (vchType == VchType.TheRetailBill)
                e.TextColor = "red";
        }

        /// <summary>
        /// Selecting or clicking in the grid sends focus back to the input box, so typed entries
        /// keep going to InputCode.
        /// </summary>
        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            Form.InputCode.Focus(true);
        }

        internal void DoCellClick(object sender, EventArgs e)
        {
            Form.InputCode.Focus(true);
        }

        /// <summary>
        /// Writes a weight string into the selected row's qty. Empty text, no selection or an empty
        /// btypeid leaves the row alone. A value StringToQty cannot convert is ignored, leaving qty
        /// unchanged, and the row is still recomputed and written back.
        /// </summary>
        private void SetWeightValue(string weight)
        {
            if (String.IsNullOrEmpty(weight))
            {
                return;
            }
            var rawData = Form.Grid.SelectedRowData;
            if (rawData == null || rawData.Count == 0 || rawData.GetValue<string>("btypeid") == string.Empty)
                return;
            try
            {
                rawData["qty"] = FormatData.StringToQty(weight, 0);
            }
            catch (Exception)
            {

            }
            ClientBillUtils.RowComput(rawData, "qty");
            Form.Grid.ModifySelectedRowData(rawData);
        }

        /// <summary>
        /// Returns false when no row is selected. Rows with a non-zero pgmancode or snmancode are
        /// reported as unsupported through UIUtils.CheckError; otherwise the method returns true.
        /// </summary>
        public bool CheckWeight()
        {
            var rowData = Form.Grid.SelectedRowData;
            if (rowData == null)
            {
                return false;
            }
            if (rowData.ContainsKey("pgmancode") && rowData.GetValue<int>("pgmancode", 0) != 0)
            {
                UIUtils.CheckError(true, "不支持明细码商品获取重量！");
            }
            if (rowData.ContainsKey("snmancode") && rowData.GetValue<int>("snmancode", 0) != 0)
            {
                UIUtils.CheckError(true, "不支持序列号商品获取重量！");
            }
            return true;
        }

        /// <summary>
        /// Removes trailing zeros only after a decimal point, then a trailing point. For example,
        /// 12.500 gives "12.5" and 10.00 gives "10", while 100 stays "100" because the first step
        /// is skipped when there is no point.
        /// </summary>
        public string TrimEndZero(decimal spresetvaluestr)
        {
            string treatStr = spresetvaluestr.ToString();
            if (treatStr.Contains("."))
            {
                treatStr = treatStr.TrimEnd(new char[]{
                    '0'
                    });
            }
            treatStr = treatStr.TrimEnd(new char[]{
                '.'
                });
            return treatStr;
        }
        /// <summary>
        /// Applies quantity promotions (patterns 5, 6 and 7) to the rows of one product, grouped by
        /// unit. It is skipped on returns and when the discount column is hidden. Each unit's
        /// quantity is summed over rows with an empty or 满额促销 status and sent to GetOnePromoFull.
        /// With no promotion, earlier 满额促销 rows are repriced from scratch; otherwise every row of
        /// the unit gets the retail price and then the pattern's discount, memo, status and
        /// promotion code.
        /// </summary>
        public void CalcPromoSingFullQty(string ptypeid = "", string aUcode = "")
        {
            if (vchType == VchType.TheRetailBill || !IsDiscountColumnVisible)
            {
                return;
            }
            IList<int> uCodes = new List<int>();  //存储单位 
            IList<string> rowIdes = new List<string>();     //存储行数
            IList<double> qtys = new List<double>();    //存储累计数量
            IList<string> rows = new List<string>();    //分割后的行
            IList<double> bilQtys = new List<double>();     //记录分配后的累计数量
            int i, rowNCn;
            int opr;
            int n, m;
            double specQty = 0;    //累计数量。
            double mTwoQty, mQty;    //临时存储量。
            double clBQty;    //临时存储量。
            string totalLists = "";      //重算依据的列。
            string atype = "";           //促销方式名称。
            decimal promoPrice = 0;      //零售价。
            var id = ptypeid;

            IHashObject RealPromoRow = Form.Grid.SelectedRowData == null ? new HashObject() : Form.Grid.SelectedRowData.Clone();       //真正用于计算活动的行

            // Without an explicit product id, the selected row's product is recounted.
            if (id == "")
            {
                id = RealPromoRow == null ? "" : RealPromoRow.GetValue<string>("ptypeid", "");
            }

            var list = Form.Grid.SaveData();

            // Collects, per unit code, the rows of this product into uCodes, a comma-terminated
            // list of row indexes (rowIdes) and a quantity sum (qtys). For example, rows 0 and 2
            // in unit 1 with qty 3 and 2 give [1], ["0,2,"] and [5]. The scan stops at the first
            // row without a product, which ends the filled rows.
            for (int j = 0; j <= list.Count - 1; j++)
            {
                var row = (IHashObject)list[j];

                string ptypeId = row.GetValue<string>("ptypeid", "");
                if (string.IsNullOrEmpty(ptypeId))
                {
                    break;
                }

                string pstutas = row.GetValue<string>("pstutas", "");

                if (id != ptypeId)
                {
                    continue;
                }
                if (pstutas == "" || pstutas == "满额促销")
                {
                    int rowUCode = row.GetValue<int>("unit", 0);
                    // A non-empty aUcode limits the recount to that unit; HotKeyF4 passes the
                    // toggled row's unit.
                    if (aUcode != "" && aUcode != rowUCode.ToString())
                    {
                        continue;
                    }
                    n = 0;
                    if (uCodes.Count - 1 >= 0)
                    {
                        // Linear search for the unit. When nothing matches, n ends equal to
                        // uCodes.Count and a new slot is appended at that index.
                        for (n = 0; n <= uCodes.Count - 1; n++)
                        {
                            if (uCodes[n] == rowUCode)
                            {
                                break;
                            }
                        }
                    }
                    if (n > uCodes.Count - 1)
                    {
                        uCodes.Add(rowUCode);
                        rowIdes.Add("");
                        qtys.Add(0);
                    }
                    rowIdes[n] = rowIdes[n] + j + ",";
                    qtys[n] = qtys[n] + row.GetValue<double>("qty", 0);
                }
            }

            n = 0;
            for (n = 0; n <= uCodes.Count - 1; n++)
            {
                // One query per unit: the product, customer, warehouse, member card, unit, bill
                // date and summed quantity, with total 0, ask GetOnePromoFull for a quantity
                // promotion. Only the first returned row is applied.
                IHashObject orderRow = new HashObject();
                orderRow["szptypeid"] = id;
                orderRow["szbtypeid"] = btypeid;
                orderRow["szktypeid"] = ktypeid;
                orderRow["szvipcardid"] = FVipNo;
                orderRow["nucode"] = uCodes[n];
                orderRow["szbilldate"] = Form.lblDate.Text;
                orderRow["qty"] = qtys[n];
                orderRow["total"] = 0;
                orderRow["issalebillusable"] = 0;
                var source1 = Service.GetOnePromoFull(orderRow);

                //retailHelper.GetOneTrackPrice方法会修改原引用对象的值 
                //所以设明为克隆对象，先进行必免影响非相关行的价格变动
                RealPromoRow = Form.Grid.SelectedRowData == null ? new HashObject() : Form.Grid.SelectedRowData.Clone();
                if (RealPromoRow == null)
                {
                    RealPromoRow = new HashObject();
                }
                RealPromoRow["ptypeid"] = id;
                RealPromoRow["ktypeid"] = ktypeid;
                RealPromoRow["btypeid"] = btypeid;
                RealPromoRow["unit"] = uCodes[n];
                // The retail price for this unit comes from a clone, so XWGetOneTrackPrice cannot
                // change the selected row. Its traceprice is the base price for every pattern
                // below.
                IHashObject onePriceRow = retailHelper.XWGetOneTrackPrice(RealPromoRow.Clone());

                // Drops the trailing comma before splitting, so "0,2," yields the row indexes "0"
                // and "2".
                string cles2 = rowIdes[n].Substring(0, rowIdes[n].Length - 1);
                rows = cles2.Split(new char[] { ',' });

                // With no promotion, only rows still marked 满额促销 are reset: isalone and
                // promovchcode become 0, status and memo are cleared, and discount becomes 1. The
                // tracked price is then applied again and the row recomputed from price. Rows with
                // an empty status stay as they are.
                if (source1.Count == 0)
                {
                    for (i = 0; i <= rows.Count - 1; i++)
                    {
                        var row = (IHashObject)list[int.Parse(rows[i])];
                        var pstutas = row.GetValue<string>("pstutas", "");
                        if (pstutas != "满额促销")
                        {
                            continue;
                        }
                        row["isalone"] = 0;
                        row["promovchcode"] = 0;
                        row["pstutas"] = "";
                        row["vchmemo"] = string.Empty;
                        row["discount"] = 1;
                        ClientBillUtils.RowComput(RealPromoRow, "discount");
                        retailHelper.GetOneTrackPrice(row);
                        ClientBillUtils.RowComput(row, "price");
                        Form.Grid.ModifyRowData(int.Parse(rows[i]), row, true);
                    }
                }
                else
                {
                    // bilQtys is shared across units, so it is zeroed, or grown, to one slot per
                    // row of this unit before pattern 7 fills it.
                    for (i = 0; i <= rows.Count - 1; i++)
                    {
                        if (bilQtys.Count - 1 >= i)
                        {
                            bilQtys[i] = 0;
                        }
                        else
                        {
                            bilQtys.Add(0);
                        }
                    }

                    var cl1 = (IHashObject)source1[0];
                    // Patterns 5 and 6 need a retail price. With a zero traceprice, only the
                    // selected row's memo is cleared and a message shown, and none of this unit's
                    // rows change.
                    if (cl1.GetValue<int>("promopattern", 0) == 5 && onePriceRow.GetValue<decimal>("traceprice", 0) == 0)
                    {
                        var temp = Form.Grid.SelectedRowData;
                        temp["vchmemo"] = "";
                        Form.Grid.ModifySelectedRowData(temp);
                        string message = string.Format("商品【{0}】需要先设置零售价，才能参加买满数量折扣促销活动。", AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", id, "pfullname"));
                        GraspMessageBox.Show(message);
                    }
                    else if (cl1.GetValue<int>("promopattern", 0) == 6 && onePriceRow.GetValue<decimal>("traceprice", 0) == 0)
                    {
                        var temp = Form.Grid.SelectedRowData;
                        temp["vchmemo"] = "";
                        Form.Grid.ModifySelectedRowData(temp);
                        string message = string.Format("商品【{0}】需要先设置零售价，才能参加买满数量特价促销活动。", AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", id, "pfullname"));
                        GraspMessageBox.Show(message);
                    }
                    else
                    {
                        if (cl1.GetValue<int>("promopattern", 0) == 7)
                        {
                            // Pattern 7 with a zero retail price shows the message and moves on to
                            // the next unit.
                            if (onePriceRow.GetValue<decimal>("traceprice", 0) == 0)
                            {
                                var temp = Form.Grid.SelectedRowData;
                                temp["vchmemo"] = "";
                                Form.Grid.ModifySelectedRowData(temp);
                                string message = string.Format("商品【{0}】需要先设置零售价，才能参加偶数特价促销活动。", AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", id, "pfullname"));
                                GraspMessageBox.Show(message);
                                continue;
                            }
                            // Pattern 7 marks every presetvalue-th unit across the unit's rows.
                            // opr is the number of full groups. Each pass m walks the rows until
                            // the running quantity specQty reaches m×num and adds one marked unit
                            // to the row reached. For example, num 2 with rows of qty 3 and 2
                            // gives opr 2: unit 2 falls in row 0 and unit 4 in row 1, so bilQtys
                            // is [1, 1].
                            int num = cl1.GetValue<int>("presetvalue", 0);
                            opr = (int)Math.Floor(qtys[n]) / num;
                            i = 0;
                            var temprow = (IHashObject)Form.Grid.GetRowData(int.Parse(rows[i]));
                            specQty = temprow.GetValue<double>("qty", 0);
                            for (m = 1; m <= opr; m++)
                            {
                                mTwoQty = m * num;
                                mQty = 1;
                                while (mQty > 0)
                                {
                                    if (specQty >= mTwoQty)
                                    {
                                        bilQtys[i] = bilQtys[i] + mQty;
                                        mQty = 0;
                                        if (specQty == mTwoQty)
                                        {
                                            i = i + 1;
                                            if (i < rows.Count)
                                            {
                                                specQty = specQty + Form.Grid.GetRowData(int.Parse(rows[i])).GetValue<double>("qty", 0);
                                            }
                                        }
                                    }
                                    else if ((specQty > mTwoQty - 1))
                                    {
                                        // Fractional case: specQty 1.5 against boundary 2 puts 0.5
                                        // of the marked unit on this row and carries the other 0.5
                                        // to the next row.
                                        clBQty = (double)FormatData.FormatQty((decimal)(specQty + mQty - mTwoQty));
                                        bilQtys[i] = bilQtys[i] + clBQty;
                                        mQty = (double)FormatData.FormatQty((decimal)(mQty - clBQty));
                                        i = i + 1;
                                        if (i < rows.Count)
                                        {
                                            specQty = specQty + Form.Grid.GetRowData(int.Parse(rows[i])).GetValue<double>("qty", 0);
                                        }
                                    }
                                    else
                                    {
                                        i = i + 1;
                                        if (i < rows.Count)
                                        {
                                            specQty = specQty + Form.Grid.GetRowData(int.Parse(rows[i])).GetValue<double>("qty", 0);
                                        }
                                    }
                                }
                            }
                        }

                        // Each row of the unit first gets traceprice as its price and is
                        // recomputed. Then the pattern's field is set and the row is recomputed
                        // from it: 5 sets discount to usevalue, 6 sets discountprice to usevalue,
                        // and 7 sets discounttotal.
                        var usevalue = cl1.GetValue<double>("usevalue", 0);
                        var isAlone = cl1.GetValue<int>("isalone", 0);
                        for (i = 0; i <= rows.Count - 1; i++)
                        {
                            rowNCn = int.Parse(rows[i]);
                            var row = Form.Grid.GetRowData(rowNCn);
                            row["isalone"] = isAlone;
                            promoPrice = onePriceRow.GetValue<decimal>("traceprice", 0);
                            row[ClientBillUtils.VchColConGetFeild("price", Form.Grid)] = promoPrice;
                            ClientBillUtils.RowComput(row, "price");
                            switch (cl1.GetValue<int>("promopattern"))
                            {
                                case 5:
                                    row["discount"] = usevalue;
                                    totalLists = "discount";
                                    atype = "买满数量折扣";
                                    break;
                                case 6:
                                    row["discountprice"] = usevalue;
                                    totalLists = "discountprice";
                                    atype = "买满数量特价";
                                    break;
                                case 7:
                                    // Marked units cost usevalue and the rest cost traceprice. For
                                    // example, qty 3 with one marked unit, traceprice 10 and
                                    // usevalue 6 gives 6 + 10×2 = 26.
                                    row["discounttotal"] = FormatData.FormatTotal((decimal)(usevalue * bilQtys[i] + onePriceRow.GetValue<double>("traceprice", 0) * (row.GetValue<double>("qty", 0) - bilQtys[i])));
                                    totalLists = "discounttotal";
                                    atype = "偶数特价";
                                    break;
                            }
                            ClientBillUtils.RowComput(row, totalLists);
                            // The memo shows the saving as total minus discounttotal, so the
                            // example above gives 30 - 26 = 4 yuan.
                            row["vchmemo"] = string.Format("单品{0} 优惠{1}元", atype, TrimEndZero(row.GetValue<decimal>("total", 0) - row.GetValue<decimal>("discounttotal", 0)));
                            row["pstutas"] = "满额促销";
                            row["promovchcode"] = cl1.GetValue<int>("vchcode", 0);

                            Form.Grid.ModifyRowData(rowNCn, row, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies amount promotions in three passes on sale bills while the discount column is
        /// visible. Single-product promotions come first, on each product's summed discounttotal.
        /// Bound promotions come next, on the rows still without a promotion. A whole-bill
        /// promotion comes last, on rows that are not gifts or isalone, and it also fills
        /// FPromoVchcode, FBillState, FComment and FAllMinusTotal. Before a row is changed, its
        /// promotion fields are saved in old* copies, and the memos compare against
        /// olddiscounttotal.
        /// </summary>
        public void CalcPromoFull()
        {
            if (vchType == VchType.TheRetailBill || !IsDiscountColumnVisible)
            {
                return;
            }

            IList<string> uCodes = new List<string>();    //存储商品ID
            IList<decimal> qtys = new List<decimal>();   //存储折后金额合计
            IList<string> rowIdes = new List<string>(); //存储行号
            IList<string> rows = new List<string>(); //分割后的行

            int i = 0, n = 0;               //循环量
            int opr = 0, rowNCn = 0;
            int unitCn = 0;                 //是不是单位促销。
            decimal number = 0;             //促销值。
            decimal promoPrice = 0;         //单价。
            decimal promoDiscount = 0;      //折扣。
            decimal fydTotals = 0;           //累计参与促销的金额。
            decimal fzTotal = 0;             //记录促销前原始金额
            decimal tmpTotals = 0, price3 = 0;
            string totalLists = "qty";
            var list = Form.Grid.SaveData();
            unitCn = 0;
            for (int j = 0; j <= list.Count - 1; j++)
            {
                var rowd = (IHashObject)list[j];
                var ptypeid = rowd.GetValue<string>("ptypeid", "");
                if (string.IsNullOrEmpty(ptypeid)) break;

                // Rows that have no promotion and are not gifts (BillStateToInt 1) get their
                // current promotion, status, memo, discounttotal and discount saved in old* fields
                // and gainflag 1. They are then grouped by product, summing discounttotal.
                if (rowd.GetValue<int>("promovchcode", 0) == 0 && (ClientBillUtils.BillStateToInt(rowd.GetValue<string>("pstutas", "")) != 1))
                {
                    rowd["oldbillpromovchcode"] = rowd.GetValue<int>("promovchcode", 0);
                    rowd["oldpstutas"] = rowd.GetValue<string>("pstutas", "");
                    rowd["oldcomment"] = rowd.GetValue<string>("vchmemo", "");
                    rowd["olddiscounttotal"] = rowd.GetValue<double>("discounttotal", 0);
                    rowd["olddiscount"] = rowd.GetValue<double>("discount", 0);
                    rowd["gainflag"] = 1;
                    Form.Grid.ModifyRowData(j, rowd, true);
                    i = 0;
                    if (uCodes.Count - 1 >= 0)
                    {
                        for (i = 0; i <= uCodes.Count - 1; i++)
                        {
                            if (ptypeid == uCodes[i])
                            {
                                break;
                            }
                        }
                    }
                    if (i > uCodes.Count - 1)
                    {
                        uCodes.Add(ptypeid);
                        qtys.Add(0);
                        rowIdes.Add("");
                    }
                    rowIdes[i] = rowIdes[i] + j + ",";
                    qtys[i] = qtys[i] + rowd.GetValue<decimal>("discounttotal", 0);
                }
            }

            rows = new List<string>();

            for (i = 0; i <= uCodes.Count - 1; i++)
            {
                IHashObject orderRow = new HashObject();
                orderRow["szptypeid"] = uCodes[i];
                orderRow["szbtypeid"] = btypeid;
                orderRow["szktypeid"] = ktypeid;
                orderRow["szvipcardid"] = FVipNo;
                orderRow["nucode"] = 0;
                orderRow["szbilldate"] = Form.lblDate.Text;
                orderRow["qty"] = 0;
                orderRow["total"] = qtys[i];
                orderRow["issalebillusable"] = 0;
                // The single-product query sends the product's summed discounttotal as total, with
                // qty and unit 0.
                var source1 = Service.GetOnePromoFull(orderRow);

                // If nothing is selected, row 0 is selected before the selected row is cloned for
                // the price lookup.
                if (Form.Grid.SelectedRowIndex == -1) Form.Grid.SelectedRowIndex = 0;
                IHashObject RealPromoRow = Form.Grid.SelectedRowData == null ? new HashObject() : Form.Grid.SelectedRowData.Clone();       //真正用于计算活动的行
                if (RealPromoRow == null)
                {
                    RealPromoRow = new HashObject();
                }
                //retailHelper.GetOneTrackPrice方法会修改原引用对象的值 
                //所以设明为克隆对象，先进行必免影响非相关行的价格变动
                RealPromoRow["ptypeid"] = uCodes[i];
                RealPromoRow["btypeid"] = btypeid;
                RealPromoRow["ktypeid"] = ktypeid;
                RealPromoRow["unit"] = 0;
                var onePriceRow = retailHelper.XWGetOneTrackPrice(RealPromoRow.Clone());
                string cles2 = rowIdes[i].Substring(0, rowIdes[i].Length - 1);
                rows = cles2.Split(new char[] { ',' });
                if (source1.Count == 0)
                {
                    for (n = 0; n <= rows.Count - 1; n++)
                    {
                        var row = (IHashObject)list[int.Parse(rows[n])];
                        // Rows carrying a promovchcode are repriced from the tracked price. On
                        // sale bills the third comma field of expandvalue becomes unitCn, which is
                        // written as promovchcode, with status 促销价 when non-zero. With unitCn 0,
                        // the discount is the whole-bill discount, or the member discount when
                        // that is 0, divided by 100; for example, FVipDis 95 gives 0.95. A first
                        // field of "8" forces 1, and a fourth field other than "0" uses
                        // tracediscount.
                        if (row.GetValue<int>("promovchcode", 0) != 0)
                        {
                            if (vchType == VchType.RetailBill)
                            {
                                if (!CustomString.Empty(onePriceRow.GetValue<string>("expandvalue", string.Empty)))
                                {
                                    unitCn = FormatData.ToInt32((onePriceRow["expandvalue"].ToString().Split(new char[] { ',' })[2]), 0);
                                }
                            }
                            row["promovchcode"] = unitCn;
                            if (unitCn != 0)
                            {
                                row["pstutas"] = "促销价";
                            }
                            else
                            {
                                row["pstutas"] = "";
                            }
                            if (unitCn == 0)
                            {
                                promoPrice = onePriceRow.GetValue<decimal>("traceprice", 0);
                                promoDiscount = FDefDis == 0 ? FormatData.FormatDiscountPer(FVipDis / 100) : FormatData.FormatDiscountPer(FDefDis / 100);
                                if (onePriceRow.GetValue<string>("expandvalue", string.Empty).Split(new Char[] { ',' })[0] == "8")
                                {
                                    promoDiscount = 1;
                                }
                                else
                                {
                                    if (onePriceRow.GetValue<string>("expandvalue", string.Empty).Split(new Char[] { ',' })[3] != "0")
                                    {
                                        promoDiscount = onePriceRow.GetValue<decimal>("tracediscount", 0);
                                    }
                                }
                            }
                            else
                            {
                                promoPrice = onePriceRow.GetValue<decimal>("traceprice", 0);
                                promoDiscount = 1;
                            }
                            row[ClientBillUtils.VchColConGetFeild("price", Form.Grid)] = promoPrice;
                            row["discount"] = promoDiscount;
                            row["isalone"] = Service.GetIsAlone(unitCn);
                            ClientBillUtils.RowComput(row, "qty");
                            Form.Grid.ModifyRowData(int.Parse(rows[n]), row, true);
                        }
                    }
                }
                else
                {
                    var cl1 = (IHashObject)source1[0];
                    number = cl1.GetValue<decimal>("usevalue", 0);
                    opr = cl1.GetValue<int>("isalone", 0);
                    price3 = number;
                    for (n = 0; n <= rows.Count - 1; n++)
                    {
                        rowNCn = int.Parse(rows[n]);
                        var row = (IHashObject)list[rowNCn];
                        row["isalone"] = opr;
                        switch (cl1.GetValue<int>("promopattern"))
                        {
                            // Pattern 3 spreads usevalue over the rows in proportion to
                            // discounttotal, and the last row takes the remainder, so rounding
                            // never loses cents. For example, 10 off rows of 30 and 70: row one
                            // loses 3, and the last row loses the remaining 7.
                            case 3:
                                if (n == rows.Count - 1)
                                {
                                    row["discounttotal"] = row.GetValue<decimal>("discounttotal", 0) - price3;
                                    totalLists = "discounttotal";
                                    ClientBillUtils.RowComput(row, totalLists);
                                }
                                else
                                {
                                    fzTotal = row.GetValue<decimal>("discounttotal", 0);
                                    tmpTotals = FormatData.FormatTotal(number * fzTotal / qtys[i]);
                                    price3 = price3 - tmpTotals;
                                    row["discounttotal"] = row.GetValue<decimal>("discounttotal", 0) - tmpTotals;
                                    totalLists = "discounttotal";
                                    ClientBillUtils.RowComput(row, totalLists);
                                }
                                row["pstutas"] = "满额促销";
                                row["vchmemo"] = string.Format("单品买满金额减金额 优惠{0}元", TrimEndZero(row.GetValue<decimal>("olddiscounttotal", 0) - row.GetValue<decimal>("discounttotal", 0)));
                                break;
                            case 4:
                                // Pattern 4 multiplies the current discount by usevalue; for
                                // example, 1 × 0.9 = 0.9. The row is then recomputed from
                                // discount.
                                row["discount"] = row.GetValue<decimal>("discount", 0) * number;
                                row["pstutas"] = "满额促销";
                                totalLists = "discount";
                                ClientBillUtils.RowComput(row, totalLists);
                                row["vchmemo"] = string.Format("单品买满金额折扣 优惠{0}元", TrimEndZero(row.GetValue<decimal>("olddiscounttotal", 0) - row.GetValue<decimal>("discounttotal", 0)));
                                break;
                        }
                        row["promovchcode"] = cl1.GetValue<int>("vchcode", 0);
                        Form.Grid.ModifyRowData(rowNCn, row, true);
                    }
                }
            }

            string showMessagess = "";
            string uCodeIdss = "";
            string valueUCode = "";
            string quantitys = "";
            string discountTotals = "";
            string discountPrices = "";
            // Rows still without a promotion are sent to the bound-promotion query as parallel
            // comma-terminated lists of row index, product, unit, qty, discounttotal and
            // discountprice, in the same row order.
            for (n = 0; n <= list.Count - 1; n++)
            {
                var row = (IHashObject)list[n];
                if (string.IsNullOrEmpty(row.GetValue<string>("ptypeid", "")))
                    break;
                if (row.GetValue<int>("promovchcode", 0) == 0 && (ClientBillUtils.BillStateToInt(row.GetValue<string>("pstutas", "")) != 1))
                {
                    showMessagess = showMessagess + n + ",";
                    uCodeIdss = uCodeIdss + row.GetValue<string>("ptypeid", "") + ",";
                    valueUCode = valueUCode + row.GetValue<int>("unit", 0) + ",";
                    quantitys = quantitys + row.GetValue<string>("qty","") + ",";
                    discountTotals = discountTotals + row.GetValue<string>("discounttotal", "") + ",";
                    discountPrices = discountPrices + row.GetValue<string>("discountprice", "") + ",";
                }
            }
            var dataValue = new HashObject();
            dataValue["szbilldate"] = Form.lblDate.Text;
            dataValue["szbtypeid"] = btypeid;
            dataValue["szktypeid"] = ktypeid;
            dataValue["szvipcardid"] = FVipNo;									//储值场需求中调整会员ID后，计算会员折扣。
            dataValue["szrowid"] = showMessagess;
            dataValue["szptypeid"] = uCodeIdss;
            dataValue["szucode"] = valueUCode;
            dataValue["szqty"] = quantitys;
            dataValue["sztotal"] = discountTotals;
            dataValue["szprice"] = discountPrices;
            dataValue["issalebillusable"] = 0;

            // Each returned record names a grid row (rowno), its promotion, the row's position
            // within that promotion (rowcn) and the promotion's summed amount (alltotal).
            var source2 = Service.GetBindPromoFull(dataValue);
            unitCn = 0;
            price3 = 0;
            n = 1;
            foreach (IHashObject rcl in source2)
            {
                number = rcl.GetValue<decimal>("usevalue", 0);
                opr = rcl.GetValue<int>("isalone", 0);
                var row = Form.Grid.GetRowData(rcl.GetValue<int>("rowno", 0));
                row["isalone"] = opr;
                switch (rcl.GetValue<int>("promopattern"))
                {
                    case 3:
                        // Pattern 3 uses the same proration as the single-product pass. The
                        // position counter n and the remainder price3 restart whenever the
                        // promotion code changes, so each promotion's rows share only their own
                        // usevalue.
                        if (unitCn != rcl.GetValue<int>("promovchcode", 0))
                        {
                            n = 1;
                            unitCn = rcl.GetValue<int>("promovchcode", 0);
                            price3 = number;
                        }
                        // The row whose rowcn equals n takes what is left of price3; earlier rows
                        // lose usevalue × discounttotal / alltotal, rounded.
                        if (n == rcl.GetValue<int>("rowcn", 0))
                        {
                            row["discounttotal"] = row.GetValue<decimal>("discounttotal", 0) - price3;
                            totalLists = "discounttotal";
                            ClientBillUtils.RowComput(row, totalLists);
                        }
                        else
                        {
                            fzTotal = row.GetValue<decimal>("discounttotal", 0);
                            tmpTotals = FormatData.FormatTotal(number * fzTotal / rcl.GetValue<decimal>("alltotal", 0));
                            price3 = price3 - tmpTotals;
                            row["discounttotal"] = row.GetValue<decimal>("discounttotal", 0) - tmpTotals;
                            totalLists = "discounttotal";
                            ClientBillUtils.RowComput(row, totalLists);
                        }
                        row["pstutas"] = "满额促销";
                        row["vchmemo"] = string.Format("捆绑买满金额减金额 优惠{0}元", TrimEndZero(row.GetValue<decimal>("olddiscounttotal", 0) - row.GetValue<decimal>("discounttotal", 0)));
                        break;
                    case 4:
                        row["discount"] = row.GetValue<decimal>("discount", 0) * number;
                        totalLists = "discount";
                        ClientBillUtils.RowComput(row, totalLists);
                        row["pstutas"] = "满额促销";
                        row["vchmemo"] = string.Format("捆绑买满金额折扣 优惠{0}元", TrimEndZero(row.GetValue<decimal>("olddiscounttotal", 0) - row.GetValue<decimal>("discounttotal", 0)));
                        break;
                    // Patterns 5 and 6 set the discount or the discounted price straight to
                    // usevalue, then recompute from that field.
                    case 5:
                        row["discount"] = number;
                        totalLists = "discount";
                        ClientBillUtils.RowComput(row, totalLists);
                        row["pstutas"] = "满额促销";
                        row["vchmemo"] = string.Format("捆绑买满数量折扣 优惠{0}元", TrimEndZero(row.GetValue<decimal>("olddiscounttotal", 0) - row.GetValue<decimal>("discounttotal", 0)));
                        break;
                    case 6:
                        row["discountprice"] = number;
                        totalLists = "discountprice";
                        ClientBillUtils.RowComput(row, totalLists);
                        row["pstutas"] = "满额促销";
                        row["vchmemo"] = string.Format("捆绑买满数量特价 优惠{0}元", TrimEndZero(row.GetValue<decimal>("olddiscounttotal", 0) - row.GetValue<decimal>("discounttotal", 0)));
                        break;
                }
                row["promovchcode"] = rcl.GetValue<int>("vchcode", 0);
                Form.Grid.ModifyRowData(rcl.GetValue<int>("rowno", 0), row, true);
                n = n + 1;
            }

            // Whole-bill pass. Gift rows and rows whose isalone is 1 are skipped. The remaining
            // rows are snapshotted if no earlier pass saved them, their discounttotal is summed
            // into fydTotals, and their indexes are kept.
            rows = new List<string>();
            fydTotals = 0;
            FPromoVchcode = 0;
            FBillState = "";
            FComment = "";
            FAllMinusTotal = 0;
            for (n = 0; n <= list.Count - 1; n++)
            {
                var row = (IHashObject)list[n];
                var aType = ClientBillUtils.BillStateToInt(row.GetValue<string>("pstutas",""));
                var ptypeId = row.GetValue<string>("ptypeid", "");
                var aIsAlone = row.GetValue<int>("isalone", 0);
                if (string.IsNullOrEmpty(ptypeId))
                {
                    break;
                }
                if (aType == 1)
                {
                    continue;
                }
                if (aIsAlone == 1)
                {
                    continue;
                }
                // The old* snapshot is taken only once per row, so memos still compare against the
                // amount before any promotion.
                if (row.GetValue<double>("gainflag", 0) == 0)
                {
                    row["oldbillpromovchcode"] = row.GetValue<int>("promovchcode", 0);
                    row["oldpstutas"] = row.GetValue<string>("pstutas", "");
                    row["oldcomment"] = row.GetValue<string>("vchmemo", "");
                    row["olddiscounttotal"] = row.GetValue<decimal>("discounttotal", 0);
                    row["olddiscount"] = row.GetValue<decimal>("discount", 0);
                    row["gainflag"] = 1;
                }
                fydTotals = fydTotals + row.GetValue<decimal>("discounttotal", 0);
                rows.Add(n.ToString());
                Form.Grid.ModifyRowData(n, row, true);
            }
            var dataValue3 = new HashObject();
            dataValue3["szptypeid"] = "";
            dataValue3["szbtypeid"] = btypeid;
            dataValue3["szktypeid"] = ktypeid;
            dataValue3["szvipcardid"] = FVipNo;									//储值场需求中调整会员ID后，计算会员折扣。
            dataValue3["nucode"] = 0;
            dataValue3["szbilldate"] = Form.lblDate.Text;
            dataValue3["qty"] = 0;
            dataValue3["total"] = fydTotals;
            dataValue3["issalebillusable"] = 0;
            // The whole-bill query sends an empty product and the summed amount. Only the first
            // returned promotion is applied.
            var source3 = Service.GetOnePromoFull(dataValue3);
            if (source3.Count > 0)
            {
                var cl3 = (IHashObject)source3[0];
                FPromoVchcode = cl3.GetValue<int>("vchcode");
                FBillState = "满额促销";
                number = cl3.GetValue<decimal>("usevalue", 0);
                price3 = number;
                opr = cl3.GetValue<int>("promopattern");
                switch (opr)
                {
                    case 3:
                        // The comment shows fydTotals as stored, and shows the threshold and
                        // oldusevalue with trailing zeros trimmed. A repeatable promotion gets the
                        // cumulative-discount suffix.
                        FComment = string.Format("金额{0},买满{1}减{2}", fydTotals, TrimEndZero(cl3.GetValue<decimal>("presetvalue", 0)), TrimEndZero(cl3.GetValue<decimal>("oldusevalue", 0)));
                        if (cl3.GetValue<int>("isrepeatuse", 0) == 1)
                        {
                            FComment = FComment + "(累计立减)";
                        }

                        FAllMinusTotal = number;
                        break;
                    case 4:
                        FComment = string.Format("金额{0},买满{1}享受折扣{2}", fydTotals, TrimEndZero(cl3.GetValue<decimal>("presetvalue", 0)), TrimEndZero(cl3.GetValue<decimal>("oldusevalue", 0)));
                        FAllMinusTotal = 0;
                        break;
                    default:
                        break;
                }

                for (n = 0; n <= rows.Count - 1; n++)
                {
                    rowNCn = int.Parse(rows[n]);
                    var row = (IHashObject)list[rowNCn];
                    switch (cl3.GetValue<int>("promopattern"))
                    {
                        case 3:
                            row["pstutas"] = "满额促销";
                            // Amount-off spreads usevalue over the kept rows by discounttotal /
                            // fydTotals, and the last row takes the remainder, as in the earlier
                            // passes.
                            if (n == rows.Count - 1)
                            {
                                row["discounttotal"] = row.GetValue<decimal>("discounttotal", 0) - price3;
                                totalLists = "discounttotal";
                                ClientBillUtils.RowComput(row, totalLists);
                            }
                            else
                            {
                                fzTotal = row.GetValue<decimal>("discounttotal", 0);
                                tmpTotals = FormatData.FormatTotal(number * fzTotal / fydTotals);
                                price3 = price3 - tmpTotals;
                                row["discounttotal"] = row.GetValue<decimal>("discounttotal", 0) - tmpTotals;
                                totalLists = "discounttotal";
                                ClientBillUtils.RowComput(row, totalLists);
                            }
                            break;
                        case 4:
                            row["pstutas"] = "满额促销";
                            // FAllMinusTotal collects each row's reduction. For example,
                            // discounttotal 50 under usevalue 0.9 becomes 45: 50 is added and then
                            // 45 subtracted, leaving 5.
                            FAllMinusTotal = FAllMinusTotal + row.GetValue<decimal>("discounttotal", 0);
                            row["discount"] = row.GetValue<decimal>("discount", 0) * number;
                            totalLists = "discount";
                            ClientBillUtils.RowComput(row, totalLists);
                            FAllMinusTotal = FAllMinusTotal - row.GetValue<decimal>("discounttotal", 0);
                            break;
                        default:
                            break;
                    }
                    // Rows already tied to a single or bound promotion keep that code; only rows
                    // without one take the whole-bill promotion's code.
                    if (row.GetValue<int>("promovchcode", 0) == 0)
                    {
                        row["promovchcode"] = cl3.GetValue<int>("vchcode", 0);
                    }
                    Form.Grid.ModifyRowData(rowNCn, row, true);
                }

            }
        }

        /// <summary>
        /// Reprices every product row that is not a gift, marking it RCal, recomputes it from qty
        /// and writes it back at its __rowIndex. Distinct product ids are collected in first-seen
        /// order, and each then runs through CalcPromoSingFullQty across all of its units. Rows
        /// without a product are skipped here rather than ending the scan.
        /// </summary>
        public void CalcPromoAllSing()
        {
            //处理单品满额
            IList<string> uCodes = new List<string>();          //存储商品ID 


            IList rows = Form.Grid.SaveData();

            for (int j = 0; j < rows.Count; j++)
            {
                IHashObject row = rows[j] as HashObject;

                string ptypeid = row.GetValue<string>("ptypeid", "");
                if (!string.IsNullOrEmpty(ptypeid))
                {
                    if (row.GetValue<string>("pstutas", "") != "赠品")
                    {
                        row["RCal"] = true;
                        retailHelper.GetOneTrackPrice(row);
                        ClientBillUtils.RowComput(row, "qty");
                        Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex", 0), row, true);
                    }
                    int i = 0;
                    if (uCodes.Count - 1 >= 0)
                    {
                        for (i = 0; i <= uCodes.Count - 1; i++)
                        {
                            if (uCodes[i] == ptypeid)
                            {
                                break;
                            }
                        }
                    }
                    if (i > uCodes.Count - 1)
                    {
                        uCodes.Add(ptypeid);
                    }
                }
            }
            for (int j = 0; j <= uCodes.Count - 1; j++)
            {
                CalcPromoSingFullQty(uCodes[j]);
            }


        }
        /// <summary>
        /// 零售补打小票
        /// </summary>
        private void RetailRePrint()
        {
            // Needs the view right for permission 876. The reprint dialog receives the shown store
            // and POS names.
            if (!LimitUtils.Limit(876, OperatorLimit.View, 0))
            {
                GraspMessageBox.Show("您没有“补打小票【查看执行】”权限！");
                return;
            }
            RetailRePrintAction action = new RetailRePrintAction();
            action.PageParams["menname"] = Form.MenName.Text;
            action.PageParams["posname"] = Form.PosName.Text;
            action.ExecuteModal();
        }
        #endregion
    }
}
