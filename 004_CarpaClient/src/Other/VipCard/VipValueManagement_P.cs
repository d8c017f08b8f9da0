/*
 * Shows a report grid of membership cards with their point totals, and lets an operator filter the
 * list and run point operations on the selected row. InitPage builds the filter labels, the bottom
 * buttons and the double-click handler, and AppendGridColumns applies the grid permission flags
 * and defines the columns. Each row handler reads the selected row, checks permissions and the
 * card's state through Service, and then opens a modal editor or an MDI page. When that editor
 * closes or confirms, most handlers refresh the same grid page and reselect the former row.
 * PageParams is shared state: the filter dialog copies its result into it, the labels read from
 * it, and grid refreshes pass it to the pager.
 */
using CarpaServer.Other.VipCard.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using Carpa.Net;

namespace CarpaClient.Other.VipCard
{
    public partial class VipValueManagement : ReportPage<VipValueManagementServiceProxy>
    {
        /// <summary>
        /// Permission number for this page, paired with LimitType; the row handlers check the same
        /// number again at Browse or Write level before acting.
        /// </summary>
        public override int Limit()
        {
            return 381;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.ReadAndWrite;
        }

        /// <summary>
        /// Runs once as part of page setup, and again each time AppendGridColumns is called, so
        /// base.Initialize can run more than once.
        /// </summary>
        public override void  Initialize()
        {
 	         base.Initialize();
             MainForm.Grid.ConfigID = 477;
             // Expression editing is allowed only when permission 441 passes at Browse level;
             // SetGridOptions repeats this check.
             MainForm.Grid.AllowExpression = LimitUtils.Limit(441, OperatorLimit.Browse);
        }


        /// <summary>
        /// Only switches flags off and never on, so a flag that is already false stays false even
        /// when the permission passes.
        /// </summary>
        public void SetGridOptions()
        {
            // 导出
            if (!LimitUtils.Limit(426, OperatorLimit.Browse))
            {
                MainForm.Grid.AllowExport = false;
            }

            // 表达式
            if (!LimitUtils.Limit(441, OperatorLimit.Browse))
            {
                MainForm.Grid.AllowExpression = false;
            }
            
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Calling these first means the grid config id and the export and expression flags are
            // set before any columns exist.
            Initialize();
            SetGridOptions();
            List<Column> columns = new List<Column>();
            // Every row handler reads cardid from SelectedRowData, so this field name must stay
            // "cardid".
            columns.Add(HHColumn.TextColumn("CardID", "cardid", false, true));
            columns.Add(HHColumn.TextColumn("会员卡号", "cardno", true, true));
            columns.Add(HHColumn.TextColumn("会员卡类型", "cardtypename", true, true));
            columns.Add(HHColumn.TextColumn("卡状态", "cardstatename", true, true));
            columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
            columns.Add(HHColumn.TextColumn("持卡人", "holdername", true, true));
            columns.Add(HHColumn.TextColumn("证件号码", "holderid", true, true));
            columns.Add(HHColumn.DateColumn("出生日期", "holderbirthday", true, true));
            columns.Add(HHColumn.TextColumn("联系人电话", "holdertel", true, true));
            columns.Add(HHColumn.TextColumn("联系人地址", "holderadd", true, true));            
            columns.Add(HHColumn.DateColumn("会员卡签发日期", "handoutdate", true, true));
            columns.Add(HHColumn.DateColumn("会员卡有效止期", "validdate", true, true));               
            columns.Add(HHColumn.TextColumn("适用门店", "menname", false, true));            
            
            columns.Add(HHColumn.TotalColumn("储值余额", "cursave", true, true));
            columns.Add(HHColumn.IntColumn("处理基数", "integralaworke", true, true));            
            columns.Add(HHColumn.TotalColumn("累积消费金额", "nowtotal", true, true));
            columns.Add(HHColumn.TotalColumn("累积积分金额", "IntegralTotal", true, true));
            columns.Add(HHColumn.TotalColumn("累积积分", "nowintegralqty", true, true));            
            columns.Add(HHColumn.TotalColumn("已处理积分", "usedintegral", true, true));
            // Computed column wcljf = nowintegralqty - usedintegral; for example, 500 accumulated
            // and 120 processed gives 380 available. DealZero reads wcljf to refuse clearing when
            // it is 0, and the cast is needed to reach TextAlign.
            XWExpressionNumberColumn column = (XWExpressionNumberColumn)HHColumn.ExpressionNumberColumn("可用积分", "wcljf",
                "nowintegralqty-usedintegral", DitDefInfo.DitTotal, "total", true, true, true);
            column.TextAlign = System.Windows.HorizontalAlignment.Right;
            columns.Add(column);
            columns.Add(HHColumn.TotalColumn("初始积分", "iniintegralqty", true, true));

            return columns;
        }

        protected override void InitPage()
        {
            MainForm.Title = "会员积分管理";
            MainForm.PageTitle.Text = "会员积分管理";
            // 隐藏左边TreeView数据
            MainForm.BaseInfoTreeView.IsVisible = false;
            
            //条件
            TextLabel tlb = new TextLabel();
            // Each label's Name is the key that UpdateLable passes to FindControl, so renaming one
            // breaks that lookup. The initial Text comes from PageParams without the default texts
            // that UpdateLable uses.
            tlb.Label = "会员卡卡号:";
            tlb.Width = 200;
            tlb.Name = "cardNo";
            tlb.Text = PageParams.GetValue<string>("cardno");
            MainForm.Controls.Add(tlb);
            MainForm.SecondLeft.Items.Add(tlb);
            
            TextLabel tlb_holdername = new TextLabel();
            tlb_holdername.Label = "持卡人:";
            tlb_holdername.Width = 200;
            tlb_holdername.Name = "holderName";
            tlb_holdername.Text = PageParams.GetValue<string>("holdername");
            MainForm.Controls.Add(tlb_holdername);
            MainForm.SecondLeft.Items.Add(tlb_holdername);
            TextLabel tlb_phone = new TextLabel();
            tlb_phone.Label = "电话:";
            tlb_phone.Width = 200;
            tlb_phone.Name = "phone";
            tlb_phone.Text = PageParams.GetValue<string>("phone");
            MainForm.Controls.Add(tlb_phone);
            MainForm.SecondLeft.Items.Add(tlb_phone);
            TextLabel tlb_cardTypeID = new TextLabel();
            tlb_cardTypeID.Label = "会员卡类型:";
            tlb_cardTypeID.Width = 200;
            tlb_cardTypeID.Name = "cardTypeID";
            tlb_cardTypeID.Text = PageParams.GetValue<string>("cardtypeid");
            MainForm.Controls.Add(tlb_cardTypeID);
            MainForm.SecondLeft.Items.Add(tlb_cardTypeID);
            // 设置查询条件
            GraspControls.GraspButton btnCond = new GraspControls.GraspButton();
            btnCond.Text = "查询条件";
            btnCond.Name = "condButton";
            // Every button below is added both to MainForm.Controls and to the BottomLeft item
            // list, the same way as the labels above.
            btnCond.Click += new EventHandler(CondButtonClick);
            MainForm.Controls.Add(btnCond);
            MainForm.BottomLeft.Items.Add(btnCond);

            // 积分明细
            GraspControls.GraspButton btnIntegralDetail = new GraspControls.GraspButton();
            btnIntegralDetail.Text = "积分明细";
            btnIntegralDetail.Name = "integralDetailButton";
            btnIntegralDetail.Click += new EventHandler(IntegralDetailButtonClick);
            MainForm.Controls.Add(btnIntegralDetail);
            MainForm.BottomLeft.Items.Add(btnIntegralDetail);
            // 积分处理
            GraspControls.GraspButton btnDealIntegral = new GraspControls.GraspButton();
            btnDealIntegral.Text = "积分处理";
            btnDealIntegral.Name = "dealIntegralButton";            
            btnDealIntegral.Click += new EventHandler(DealIntegralButtonClick);
            MainForm.Controls.Add(btnDealIntegral);
            MainForm.BottomLeft.Items.Add(btnDealIntegral);
            // 处理明细
            GraspControls.GraspButton btnDealDetail = new GraspControls.GraspButton();
            btnDealDetail.Text = "处理明细";
            btnDealDetail.Name = "dealDetailButton";            
            btnDealDetail.Click += new EventHandler(DealDetailButtonClick);
            MainForm.Controls.Add(btnDealDetail);
            MainForm.BottomLeft.Items.Add(btnDealDetail);
            // 积分清零
            GraspControls.GraspButton btnDealZero = new GraspControls.GraspButton();
            btnDealZero.Text = "积分清零";
            btnDealZero.Name = "dealZeroButton";            
            btnDealZero.Click += new EventHandler(DealZeroButtonClick);
            MainForm.Controls.Add(btnDealZero);
            MainForm.BottomLeft.Items.Add(btnDealZero);
            // 积分转储值
            GraspControls.GraspButton btnDealStore = new GraspControls.GraspButton();
            btnDealStore.Text = "积分转储值";
            btnDealStore.Name = "dealStoreButton";
            btnDealStore.Width = 75;
            btnDealStore.Click += new EventHandler(DealStoreButtonClick);
            MainForm.Controls.Add(btnDealStore);
            MainForm.BottomLeft.Items.Add(btnDealStore);
            // 积分换商品
            GraspControls.GraspButton btnDealPtype = new GraspControls.GraspButton();
            btnDealPtype.Text = "积分换商品";
            btnDealPtype.Name = "dealPtypeButton";
            btnDealPtype.Width = 75;
            btnDealPtype.Click += new EventHandler(DealPtypeButtonClick);
            MainForm.Controls.Add(btnDealPtype);
            MainForm.BottomLeft.Items.Add(btnDealPtype);

            // Double-clicking a row opens the same point detail as the 积分明细 button.
            MainForm.Grid.RowDoubleClick += new EventHandler(GridRowDoubleClick);
            
        }

        internal void CondButtonClick(Object sender, EventArgs e)
        {
           
            // The condition dialog is given CondType 12 before it opens, and its Ok handler is
            // attached before ExecuteModal so that the confirmation is caught.
            VipQueryCond_WithVIPTypeAction action = new VipQueryCond_WithVIPTypeAction();
            //设置Action的条件窗体控件
            action.PageParams["CondType"] = 12;
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                // The dialog result overwrites matching keys in PageParams, and then the pager
                // reloads with the new conditions and the labels are rewritten to match.
                action.result.CopyTo(PageParams);
                MainForm.Grid.Pager.Refresh(PageParams);
                UpdateLable();
            });
            action.ExecuteModal();
            
        }

        /// <summary>
        /// 查询条件窗口关闭后更新左边 Lable 的内容
        /// </summary>
        private void UpdateLable()
        {
            // When a key is absent, the label falls back to a text meaning all cards, all members
            // or all card types; the phone label falls back to empty.
            MainForm.FindControl<TextLabel>("cardNo").Text = PageParams.GetValue<string>("cardno", "全部会员卡");
            MainForm.FindControl<TextLabel>("holderName").Text = PageParams.GetValue<string>("holdername", "全部会员");
            MainForm.FindControl<TextLabel>("phone").Text = PageParams.GetValue<string>("phone", "");
            MainForm.FindControl<TextLabel>("cardTypeID").Text = PageParams.GetValue<string>("cardtypeid", "全部卡类型");
            
        }

        internal void IntegralDetailButtonClick(object sender, EventArgs e)
        {
            IntegralDetail();
        }

        internal void IntegralDetail()
        {
            // Returns silently when no row is selected or when the Browse check on 381 fails.
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if(rowData==null)
                return;
            // 查看权限
            if (!LimitUtils.Limit(381, OperatorLimit.Browse, 1))
                return;

            IHashObject objProc = new HashObject();
            // Mode "I" marks a point-detail query, and the ids and the initial points are passed
            // as strings, with "" or "0" when missing.
            objProc["mode"] = "I";
            objProc["cardid"] = rowData.GetValue<string>("cardid","");
            objProc["cardno"] = rowData.GetValue<string>("cardno","");
            objProc["holdername"] = rowData.GetValue<string>("holdername","");
            objProc["iniintegral"] = rowData.GetValue<string>("iniintegralqty", "0");

            // Opens a query-mode input page for a date range. On OK, its begindate and enddate are
            // added to objProc, and VipIntegralDetail opens as an MDI page with objProc as its
            // parameters.
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.Query;
            action.PageParams["mode"] = mode;
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                objProc["begindate"] = action.result["begindate"];
                objProc["enddate"] = action.result["enddate"];
                new VipIntegralDetail() { PageParams = objProc }.ExecuteMDI();
            });
        }

        internal void DealIntegralButtonClick(object sender, EventArgs e)
        {
            DealIntegral();
        }

        private void DealIntegral()
        {
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowData == null)
                return;
            LimitUtils.Limit(381, OperatorLimit.Write, 1);

            IHashObject objPage = new HashObject();            
            // The card id is read as an int here (default 0), while the detail pages read it as a
            // string.
            int id = rowData.GetValue<int>("cardid",0);
            objPage["cardid"] = id;            
            
             // 检查会员卡是否已经删除、是否属于当前门店
            UIUtils.CheckError(Service.IsExistVipCard(id) == false, "该卡可能已经被删除！");
            UIUtils.CheckError(Service.IsOwnerMenHQ(id) == false, "该卡不适用当前门店！");

            VipDealIntegralEditAction action = new VipDealIntegralEditAction();
            action.PageParams = objPage;
            action.ExecuteModal();
            // On close, the selected row index and page index are saved, that same page is
            // refreshed with the current PageParams, and the callback reselects the saved row.
            // This happens whether or not the editor saved anything.
            action.Form.Closed += (sender, e) =>
            {
                int rowindex = MainForm.Grid.SelectedRowIndex; // 获取当前行index  
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);  //选择原来行
                });       
            };
        }

        internal void DealDetailButtonClick(object sender, EventArgs e)
        {
            DealDetail();
        }

        private void DealDetail()
        {
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowData == null)
                return;
            if (!LimitUtils.Limit(381, OperatorLimit.Browse, 1))
                return;

            IHashObject objProc = new HashObject();
            // Mode "D" opens the processing detail directly with empty begindate and enddate,
            // without asking for a date range.
            objProc["mode"] = "D";
            objProc["cardid"] = rowData.GetValue<string>("cardid","");
            objProc["cardno"] = rowData.GetValue<string>("cardno","");
            objProc["begindate"] = "";
            objProc["enddate"] = "";

            new VipDealDetail() { PageParams = objProc }.ExecuteMDI();
        }

        internal void DealZeroButtonClick(object sender, EventArgs e)
        {
            DealZero();
        }

        private void DealZero()
        {
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowData == null)
                return;
            LimitUtils.Limit(381, OperatorLimit.Write, 1);

           
            IHashObject paramsObject = new HashObject();

            VipDealIntegralZeroEditAction action = new VipDealIntegralZeroEditAction();
            // The zeroing dialog collects the processing type; the card checks below run only
            // after it closes.
            action.ExecuteModal();
            action.Form.Closed += (sender, e) =>
            {
                // Nothing happens unless the dialog reports doOK as true.
                if (!action.resultObj.GetValue<bool>("doOK", false)) return;
                                
                paramsObject["dealtype"] = action.resultObj["dealtype"];
                // The current user id and the login date are recorded as the operator and the
                // processing date; ToShortDateString formats the date using the current culture.
                paramsObject["inputno"] = UserInfo.UserID;
                paramsObject["dealdate"] =  Convert.ToDateTime(UserInfo.LoginDate).ToShortDateString();
                int cardid = rowData.GetValue<int>("cardid", 0);
                paramsObject["cardid"] = cardid;

                // The store-ownership check and the available-points check run only for dealtype
                // 0; other types skip both. For example, a row with wcljf 0 under dealtype 0
                // reports "没有可以清零的积分！".
                if (paramsObject.GetValue<int>("dealtype", 0) == 0)
                {
                     // 检查会员卡是否已经删除、是否属于当前门店
                    UIUtils.CheckError(Service.IsOwnerMenHQ(cardid) == false, "该卡不适用当前门店！");
                    UIUtils.CheckError(rowData.GetValue<int>("wcljf", 0) == 0, "没有可以清零的积分！");
                }
                // The save completes asynchronously, and a result of 0 means success: a message is
                // shown and the same page and row are restored. Any other result gets no handling
                // here.
                Service.DoSaveIntegralToZero(paramsObject, result =>
                {
                    if (result == 0)
                    {
                        GraspMessageBox.Show("积分清零完成！");
                        int rowindex = MainForm.Grid.SelectedRowIndex; // 获取当前行index  
                        int pageindex = MainForm.Grid.Pager.PageIndex;
                        MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);  //选择原来行
                        });
                    }
                });
            };
        }

        internal void DealStoreButtonClick(object sender, EventArgs e)
        {
            DealStore();
        }

        /// <summary>
        /// 积分转储值
        /// </summary>
        private void DealStore()
        {
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowData == null)
                return;
            LimitUtils.Limit(381, OperatorLimit.Write, 1);

            IHashObject objPage = new HashObject();
            // FormMode "A" is passed to the editor that SetStore opens.
            objPage["FormMode"] = "A";
            int cardid = rowData.GetValue<int>("cardid", 0);
            objPage["cardid"] = cardid;

            // 检查会员卡是否已经删除、是否属于当前门店
            UIUtils.CheckError(Service.IsExistVipCard(cardid) == false, "该卡可能已经被删除！");
            UIUtils.CheckError(Service.IsOwnerMenHQ(cardid) == false, "该卡不适用当前门店！");

            // The card is looked up again asynchronously by its id as a string, and a null result
            // is reported as a deleted card.
            Service.CheckVipCard(cardid.ToString(), result =>
            {
                UIUtils.CheckError(result == null, "该卡可能已经被删除！");

                //1代表支持储值
                if (result.GetValue<int>("lssave", 0) == 1)
                {
                    // For stored-value cards, permission 434 is checked. A cardstate of 1
                    // (stopped) and IniOver == 0 (books not yet opened) are reported as errors.
                    LimitUtils.Limit(434, OperatorLimit.Browse, 1);
                    UIUtils.CheckError((result.GetValue<int>("cardstate", 0) == 1), "该卡已经停用，不能进行充值！");
                    UIUtils.CheckError(SysData.IniOver == 0, "系统还没有开账，不能进行操作！");
                    // When the card needs a password, SetStore runs only from the password
                    // dialog's Ok handler, and only if checkpwd is true. The return stops the
                    // SetStore call below from also running.
                    if (result.GetValue<int>("lsvippwd", 0) == 1)
                    {
                        VipPwdValidAction actionPwd = new VipPwdValidAction();
                        //校验密码

                        actionPwd.PageParams["cardid"] = cardid;
                        actionPwd.ExecuteModal();
                        actionPwd.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
                        {
                            if (!actionPwd.resultObj.GetValue<bool>("checkpwd", false)) return;
                            SetStore(objPage);
                        });
                        return;
                    }
                }
                else
                    UIUtils.CheckError(true, "非储值卡，不能进行操作！");



                // Reached only for stored-value cards that need no password.
                SetStore(objPage);
            }); 


        }

        /// <summary>
        /// Opens the points-to-stored-value editor with the prepared objPage, and on close
        /// refreshes the current page and reselects the former row.
        /// </summary>
        private void SetStore(IHashObject objPage)
        {
            VipDealIntegralStoreEditAction action = new VipDealIntegralStoreEditAction();
            action.PageParams = objPage;
            action.ExecuteModal();           
            action.Form.Closed += (sender, e) =>
            {
                int rowindex = MainForm.Grid.SelectedRowIndex; // 获取当前行index   
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);  //选择原来行
                });
            };
        }

        #region 积分换商品
        /// <summary>
        /// 积分换商品按钮事件
        /// </summary>
        internal void DealPtypeButtonClick(object sender, EventArgs e)
        {
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            // The row index is captured here, before the checks and the modal, so the refresh can
            // reselect it afterward.
            int rowIndex = MainForm.Grid.SelectedRowIndex;
            if (rowData == null)
                return;

            LimitUtils.Limit(381, OperatorLimit.Write, 1);

            int cardid = rowData.GetValue<int>("cardid", 0);
            // 检查会员卡是否已经删除、是否属于当前门店
            UIUtils.CheckError(Service.IsExistVipCard(cardid) == false, "该卡可能已经被删除！");
            UIUtils.CheckError(Service.IsOwnerMenHQ(cardid) == false, "该卡不适用当前门店！");
            // Points already processed are passed to the exchange page as "Used".
            decimal usedinterger = rowData.GetValue<decimal>("usedintegral", 0m);

            //核对卡状态
            var proAccount = new VipCardIntegrationChangePtypeAction();
            // VipInfo runs synchronously through the exchange action's own service, and the first
            // returned row must have cardstate 0 (in use).
            IList vipInfo = proAccount.Service.VipInfo(cardid);
            UIUtils.CheckError(((IHashObject)vipInfo[0]).GetValue<int>("cardstate", 0) != 0, "会员卡状态不是‘使用’，不能使用！");

            // The exchange opens as a new bill with qty 0 for this card.
            proAccount.PageParams["bosState"] = BillOpenState.New;
            proAccount.PageParams["CardID"] = cardid;
            proAccount.PageParams["Used"] = usedinterger;
            proAccount.PageParams["qty"] = 0;

            // Because bosState was just set to New, this activation check runs on every call.
            if (proAccount.PageParams.GetValue<BillOpenState>("bosState") != BillOpenState.Browse)
                AppUtilsClient.CheckActiveThrowMessage();

            // The Ok handler is attached before ExecuteModal; it refreshes through the pager
            // overload that takes no PageParams and then reselects the captured row.
            proAccount.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                MainForm.Grid.Pager.RefreshPage(() =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex);
                });

            });
            proAccount.ExecuteModal();

        }
        #endregion

        /// <summary>
        /// 表格行双击事件
        /// </summary>
        private void GridRowDoubleClick(object sender, EventArgs e)
        {
            // Same entry point as the 积分明细 button, including its row and permission checks.
            IntegralDetail();
        }
    }
}
