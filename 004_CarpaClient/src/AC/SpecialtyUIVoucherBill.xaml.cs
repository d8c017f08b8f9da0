/*
 * Shows and edits an accounting voucher as a hand-built grid of Border controls inside LayoutRoot
 * rather than a data grid. Each detail row is five Borders (comment, usercode_name, bt1, bt2,
 * span) held as one entry in GridControls, with its data at the same index in GridDataList and one
 * RowDefinition in LayoutRoot, so these three collections must stay index-aligned. Initialize
 * sizes the layout, builds the row context menu, and binds the bill from the server context; the
 * Loaded handler repeats the binding and wires the remaining events. Adding or deleting rows
 * shifts the Borders' Grid.Row and Tag around selectindex, then rearranges and reselects.
 */
#pragma warning disable 1591
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Collections;
using CarpaServer.AC.Proxy;
using CarpaServer.Common.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System.Windows.Media;
using System.Windows.Browser;
using CarpaClient.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Browser;
using Carpa.Silverlight;
using Carpa.Net;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Runtime.InteropServices;
using CarpaClient.Utils;

namespace CarpaClient.AC
{
    [WebServiceProxyType(typeof(VoucherBillServiceProxy))]
    public partial class SpecialtyUIVoucherBill : Form
    {
        #region (1)实例私有变量
        /// <summary>
        /// Casts the base service to the proxy type named in the WebServiceProxyType attribute; a
        /// service of any other type makes this getter throw.
        /// </summary>
        public new VoucherBillServiceProxy Service
        {
            get { return (VoucherBillServiceProxy)base.Service; }
        }
        /// <summary>
        /// Because of the as-cast, this yields null when the context has no "config" entry or it is
        /// not an IHashObject.
        /// </summary>
        protected IHashObject GetConfig
        {
            get { return ((GamlContext)this.ServerContext)["config"] as IHashObject; }
        }

        #endregion

        public event System.EventHandler DoSave;

        /// <summary>
        /// 科目限制标志
        /// </summary>
        private bool accountLimitFlag = false;

        /// <summary>
        /// 是否等值价格
        /// </summary>
        private bool isEqualsPrice = true;

        /// <summary>
        /// 辅助核算限制标志
        /// </summary>
        private bool assistitemLimitFlag = false;

        /// <summary>
        /// 是否是资金调度凭证
        /// </summary>
        private bool isCapitalVoucher = false;
       
        #region (2)构造函数

        /// <summary>
        /// The five blank rows exist before any bill is bound. The balance-type list arrives
        /// asynchronously, so BalanceNames stays empty until the callback runs.
        /// </summary>
        public SpecialtyUIVoucherBill()
        {
            InitializeComponent();
            accountLimitFlag = false;
            for (var i = 0; i < 5; i++)
                this.CreateUIRow(-999);
            Service.GetBalanceType(result => BalanceNames = (result as String));
        }
        /// <summary>
        /// 余额类别名称获取
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetBalanceNameByTypeId(string id)
        {
            // BalanceNames holds comma-separated "id=name" pairs; with "1=Cash,2=Bank" and id "2"
            // the result is "Bank". The first matching id wins, and no match returns an empty
            // string.
            string[] names = BalanceNames.Split(',');
            foreach (string name in names)
            {
                if (name.Split('=')[0] == id)
                {
                    return name.Split('=')[1];
                }
            }
            return string.Empty;
        }

        #endregion

        /// <summary>
        /// 根据权限设置操作按钮是否可用
        /// </summary>
        private void btnEnable()
        {
            // Each button's enabled state comes straight from one permission flag in Limit; it
            // runs once in Initialize and is not repeated in the Loaded handler.
            btnDelete.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_DELETE;
            btnAudited.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_CHECK;
            btnReAduited.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_ANTICHECK;
            btnCheck.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_RECHECK;
            btnReCheck.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_ANTIRECHECK;
            btnWriteOff.IsEnabled = Limit.LIIMIT_VOUCH_SEARCH_WRITEOFF;
            btnPostAccount.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_AUDIT;
            btnRePostAccount.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_ANTIAUDIT;
            btnCanceled.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_INVALID;
            btnReCanceled.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_ANTIINVALID;
            btnMarkError.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_MARKERROR;
            Source.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_SOURCEBILL;
        }

        private bool _modified = false;
        /// <summary>
        /// 是否窗体加载时绑定
        /// </summary>
        protected bool _ifBinding = false;
        public bool gridisreadonly = true;
        CarpaClient.Controls.BLTotalColumnProperty property = new CarpaClient.Controls.BLTotalColumnProperty();
        protected int RowHeight = 48;
        /// <summary>
        /// 左向键按下钮
        /// </summary>
        public EButtonLeftClickCtrl leftDownCtrl = EButtonLeftClickCtrl.None;
        /// <summary>
        /// 凭证摘要编辑框名称
        /// </summary>
        public string oldCtrlName = string.Empty;
        public string newCtrlName = string.Empty;
        /// <summary>
        /// 凭证表头数据
        /// </summary>
        public IHashObject FormData = new HashObject();
        /// <summary>
        /// Reset to LayoutRoot.RowDefinitions.Count after each removal; DeleteRows uses it to keep
        /// at least one row, and AddRows uses it to bound its shifting loop.
        /// </summary>
        public int DetailRowCount = 0;
        /// <summary>
        /// 凭证表体数据集合
        /// </summary>
        public IHashObjectList GridControls = new HashObjectList();
        /// <summary>
        /// 记录当前选中的行数
        /// </summary>
        public int selectindex = 0;
        /// <summary>
        /// 记录上一次的行数
        /// </summary>
        int oldselectindex = 0;
        /// <summary>
        /// 存储界面表体数据
        /// </summary>
        public IList GridDataList = new System.Collections.ArrayList();
        /// <summary>
        /// 显示余额类别的名称
        /// </summary>
        private string BalanceNames = string.Empty;
        private CurrencyRateUse rateUse = new CurrencyRateUse();

        /// <summary>
        /// Width the stack is laid out at: screen width minus 50, or 970 for capital vouchers.
        /// ModalessWindowOperator widens the stack to this value plus 30 when the form has no
        /// explicit width.
        /// </summary>
        private double StackPanelWidth = 0f;
        /// <summary>
        /// Replaced by BindMenu, which attaches the new menu to LayoutRoot.
        /// </summary>
        System.Windows.Controls.ContextMenu cm = new System.Windows.Controls.ContextMenu();
        /// <summary>
        /// 增加或删除行：1-增加，-1-减少
        /// </summary>
        int delOrInsFlag = 1;

        #region (2.4) 根据摘要GAML文件生成的
        /// <summary>
        /// 动态
        /// </summary>
        private List<Border> diyObj = new List<Border>();
        #endregion
        private bool isCreateVoucherFloatingControl = true;
        private bool isSelectOldColumn = false;
        private List<Border> vcontrols = new List<Border>();

        private IHashObject DataCount { get; set; }

        #region (3) 窗口级公共方法

        /// <summary>
        /// Only its Visibility is read here, and it decides whether ModalessWindowOperator resizes
        /// the stack.
        /// </summary>
        private CarpaClient.Controls.BLNTotalControl BL = new CarpaClient.Controls.BLNTotalControl();

        /// <summary>
        /// Width setup runs before any binding. When the "location" or "checkoperate" page
        /// parameters are present, the bill is mapped here, and the Loaded handler maps it again,
        /// refreshes the UI and rebuilds the floating control. Those paths therefore bind twice.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            UIOperator();
            BindMenu();
            // Re-applies the modal width rules on every resize of the grid.
            LayoutRoot.SizeChanged += (sender, e) =>
            {
                ModalessWindowOperator();
            };
            
            FComment.FilterChars = "'";
            BillType.Value = 210;
           VGId.DataSource = (IEnumerable)this.ServerContext["vgidDataSource"];
            thTitle.FontFamily = new FontFamily("@宋体");
            thTitle.FontSize = 30;
            thTitle.Text = "记   账   凭   证";
            thTitle.HorizontalAlignment = HorizontalAlignment.Center;
            Subsite.IsVisible = SysData.IfSType;


            //获取凭证分单位限制标志
            accountLimitFlag = this.Service.CheckAssistItemLimit(PageParams.GetValue<string>("billnumberid", "-1") == "-1" ? PageParams.GetValue<string>("billid", "-1") : PageParams.GetValue<string>("billnumberid", "-1"));
            // The first argument is true when "showsourcebill" is 0 or absent. The second is false
            // only when "isquerymodify" is -1; an absent value gives true.
            _refreshUI(PageParams.GetValue<int>("showsourcebill", 0) == 0, PageParams.GetValue<int>("isquerymodify", 0) == -1 ? false : true);
            // Keeps the bill's original stypeid and sfullname (empty when absent) before Subsite
            // can change them.
            OldStypeid.Value = (((GamlContext)this.ServerContext)["bill"] as IHashObject).GetValue<string>("stypeid", "");
            OldSfullname.Value = (((GamlContext)this.ServerContext)["bill"] as IHashObject).GetValue<string>("sfullname", "");
            // The source-bill control shows only when "showsourcebill" is exactly 1.
            Source.IsVisible = PageParams.GetValue<int>("showsourcebill", 0) == 1 ? true : false;
            btnEnable();
            InitSelectors(new XWSelectorEdit[] { Subsite }, CarpaServer.Common.Proxy.BillType.Voucher);
            IHashObject hashofbill = ((GamlContext)this.ServerContext)["bill"] as IHashObject;
            // May be null if the "bill" entry is missing or not an IHashObject, hence the null and
            // Count checks that follow.
            FormData = hashofbill;
            if (PageParams.ContainsKey("location") && FormData != null && FormData.Count > 0)
            {
                FormDataMap(FormData);
                PageIndexChangeRefresh();
                DefaultSelectedRow();//绑定当前选中行
            }
            if (PageParams.ContainsKey("checkoperate"))
            {
                if (FormData != null && FormData.Count > 0)
                    FormDataMap(FormData);
            }
            CreateVoucherFloatingControl();
            // The named parts are reachable once the form has loaded, so event wiring happens
            // here. The assist-item flag is computed from BillNumberId after FormDataMap has run,
            // whereas accountLimitFlag came from the "billnumberid" or "billid" page parameters.
            this.Loaded += delegate
            {
                //绑定分单位辅助核算

                VGId.Change += new System.EventHandler(this.VGId_Change);

                AssistBorder.MouseLeftButtonDown += AssistMLDown;
                assiststypeLab.MouseLeftButtonDown += AssistMLDown;
                assistdptypeLab.MouseLeftButtonDown += AssistMLDown;
                assistetypeLab.MouseLeftButtonDown += AssistMLDown;
                assistbtypeLab.MouseLeftButtonDown += AssistMLDown;
                Balancepanel.MouseLeftButtonDown += balanceMLDown;
                if (FormData != null && FormData.Count > 0)
                    FormDataMap(FormData);
                _refreshUI(PageParams.GetValue<int>("showsourcebill", 0) == 0, PageParams.GetValue<int>("isquerymodify", 0) == -1 ? false : true);
                CreateVoucherFloatingControl();
                initButtonVisible();
                // This handler runs after Initialize, so with query conditions present it makes
                // the arrows visible again, even if "queryauditatype" 1 or a capital voucher hid
                // them earlier.
                if (this.PageParams.ContainsKey("queryconditions") || this.PageParams.ContainsKey("querysimpleconditions"))
                {
                    Left.IsEnabled = true;
                    Right.IsEnabled = true;
                    Left.IsVisible = true;
                    Right.IsVisible = true;
                }

                DefaultSelectedRow();//绑定当前选中行
                assistitemLimitFlag = this.Service.CheckAssistItemLimit(BillNumberId.Value.ToString());
                CheckAssistItemLimit();
            };
            // A "regetfllowno" value of 0 swallows exactly one change: it is flipped to 1 and the
            // handler returns. Later changes ask the server for a new flow number from the bill
            // date, VGId and Subsite, and apply it unless the bill is shown as a source bill.
            Subsite.TextChanged += (sender, e) =>
            {
                if (PageParams.ContainsKey("regetfllowno") && PageParams.GetValue<int>("regetfllowno") == 0)
                {
                    PageParams["regetfllowno"] = 1;
                    return;
                }
                int fyear = (Period.Value as HashObject).GetValue<int>("fyear");
                int fperiod = (Period.Value as HashObject).GetValue<int>("fperiod");

                this.Service.ChangeBillData(Convert.ToDateTime(BillDate.Value), Convert.ToInt32(VGId.Value), Subsite.Value.ToString(), succ =>
                {
                    if (succ.ContainsKey("flowno"))
                    {
                        if (!(PageParams.GetValue<int>("showsourcebill") == 1))//判断来源单据时编号不能赋值！！
                            this.FlowNo.Value = succ["flowno"];
                    }
                });
            };
            if (PageParams.ContainsKey("queryauditatype") && PageParams.GetValue<string>("queryauditatype", "0").Equals("1"))
            {
                Left.IsVisible = false;
                Right.IsVisible = false;
            }
            // The print button's action is its report (XWPrintButton runs it as a ReportAction).
            ((ReportAction)btnPrint.Action).GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(DoGetMasterData);
            ((ReportAction)btnPrint.Action).InitReportStyle += new EventHandler<ReportInitStyleEventArgs>(DoInitReportStyle);

            // For versions listed in V3VersionList, the stype assist item is hidden, and
            // department and employee shift left into grid columns 0 and 1.
            BillDate.Change += BillDate_Change;
            if (AppUtilsClient.V3VersionList.Contains(AppUtilsClient.CruVer))
            {
                assiststype.Visibility = Visibility.Collapsed;
                assiststypeLab.Visibility = Visibility.Collapsed;
                assistdptype.SetValue(Grid.ColumnProperty, 0);
                assistdptypeLab.SetValue(Grid.ColumnProperty, 0);
                assistetype.SetValue(Grid.ColumnProperty, 1);
                assistetypeLab.SetValue(Grid.ColumnProperty, 1);
            }
        }

        /// <summary>
        /// 页面初始化完成之后的事件
        /// </summary>
        private void DefaultSelectedRow()
        {
            // An empty or null list leaves the selection untouched. Entries that are not
            // HashObject reach SelectedRowDataChanges as null.
            IHashObject selectedHash=new Carpa.Collections.HashObject();
            if (GridDataList != null && GridDataList.Count > 0)
            {
                // Indexes equal to or larger than Count are reset to 0, so the line below stays
                // in range.
                if (GridDataList.Count <= selectindex)
                    selectindex = 0;
                selectedHash = GridDataList[selectindex] as HashObject;
                SelectedRowDataChanges(selectedHash);//加载完成之后，执行当前选中行的数据变动操作;
                
            }
        }

        private void UIOperator()
        {
            double dWidth;
            // The screen width comes from JavaScript in the host page; a 1366-pixel screen gives
            // 1316.
            SpecialtyUIStack.Width = StackPanelWidth = dWidth =  (double)(HtmlPage.Window.Eval("screen.width")) - 50;
            // Capital vouchers get a fixed width of 970 for both the stack and the form, and the
            // page arrows are hidden.
            if (PageParams.ContainsKey("vouchertype") && PageParams.GetValue<string>("vouchertype", "").Equals("capital"))
            {
                isCapitalVoucher = true;
                SpecialtyUIStack.Width = StackPanelWidth = dWidth = 970;
                this.Width = dWidth;
                Left.IsVisible = false;
                Right.IsVisible = false;
            }
        }
        private void ModalessWindowOperator()
        {
            // Nothing changes unless the form is modal and the balance panel is visible.
            if (IsModal)//为模态窗体
            {
                if (BL.Visibility == Visibility.Visible)//余额凭证释放余额面板
                {
                    // CompareTo treats NaN as smaller than every number, so any explicit Width
                    // returns 1 and an automatic (NaN) Width returns 0. For example, Width 800
                    // gives a left-aligned stack 785 wide with a top margin of 5; NaN falls to the
                    // else branch and uses StackPanelWidth plus 30.
                    if (Width.CompareTo(double.NaN).Equals(1))//窗体宽大于当前窗体的宽度：自适应宽度
                    {
                        SpecialtyUIStack.HorizontalAlignment = HorizontalAlignment.Left;
                        SpecialtyUIStack.Width = (double)(Width - 15);
                        (SpecialtyUIStack.Margin) = new Thickness(0, 5, 0, 0);
                    }
                    else
                        SpecialtyUIStack.Width = (double)(StackPanelWidth + 30);
                }
            }
        }
        /// <summary>
        /// 生成操作菜单
        /// </summary>
        private void BindMenu()
        {
            // The menu hangs on LayoutRoot, so it opens anywhere in the voucher grid. Both items
            // act on the row at selectindex and first set delOrInsFlag to 1 for add or -1 for
            // delete.
            cm = new System.Windows.Controls.ContextMenu();
            System.Windows.Controls.MenuItem menuItem1 = new System.Windows.Controls.MenuItem();
            menuItem1.Header = "增加一行";
            menuItem1.Name = "AddRows";
            menuItem1.Click += (sender, e) =>
            {
                delOrInsFlag = 1;
                AddRows();
            };
            cm.Items.Add(menuItem1);


            System.Windows.Controls.MenuItem menuItem2 = new System.Windows.Controls.MenuItem();
            menuItem2.Header = "删除一行";
            menuItem2.Name = "DeleteRows";
            menuItem2.Click += (sender, e) =>
            {
                delOrInsFlag = -1;
                DeleteRows();
            };
            cm.Items.Add(menuItem2);

            ContextMenuService.SetContextMenu(LayoutRoot, cm);
        }
        /// <summary>
        /// 删除行操作
        /// </summary>
        private void DeleteRows()
        {
            // Refuses to remove the last remaining row.
            if (UIUtils.CheckAlert(this.DetailRowCount == 1, "至少保留一行有效数据"))
                return;
            int selectIndex = selectindex;
            // Only an index below Count reaches the indexer below.
            if (this.GridControls.Count > selectIndex)
            {
                IHashObject removeCtrl = this.GridControls[selectIndex] as HashObject;
                if (removeCtrl != null)
                {
                    //删除原有行控件
                    ReMoveControls(removeCtrl, selectIndex);
                    //还原控件当前行值
                    for (int i = (selectIndex - 1); i < GridControls.Count; i++)
                    {
                        if (i == -1 && selectIndex == 0)
                        {
                            MoveControls(removeCtrl, 0, 0);
                            continue;
                        }
                        IHashObject moveCtrl = this.GridControls[i] as HashObject;
                        if (moveCtrl != null)
                        {
                            MoveControls(moveCtrl, i, i);

                        }
                    }
                    ReArrangeControl();
                    AfterDelColumnReArrangeRowNo();
                    // The selection moves up one row unless it was already at the top. Since at
                    // least one row survives, index 0 always exists for the reload that follows.
                    if (selectindex > 0)
                    {
                        selectindex--;
                    }
                    SelectedRowDataChanges(GridDataList[this.selectindex] as HashObject);
                    RefreshSum();
                }
            }
        }
        /// <summary>
        /// 增加一行
        /// </summary>
        private void AddRows()
        {
            // Inserts a blank row at selectindex. Rows from selectindex to the end move down one,
            // a new row is appended by CreateUIRow, and that last row is then placed at the
            // insertion point. With 5 rows and selectindex 2, rows 2, 3 and 4 become 3, 4 and 5,
            // and the new row takes 2. The loop assumes GridControls has an entry for every grid
            // row.
            int selectIndex = selectindex;
            for (int i = selectIndex; i < this.DetailRowCount; i++)
            {
                IHashObject moveCtrl = this.GridControls[i] as HashObject;
                MoveControls(moveCtrl, i + 1, i + 1);
                AfterMoveSetDataRowNo(i + 1, i);//还原值，继承当前选中行值
            }
            CreateUIRow(-999);
            IHashObject targetCtrl = this.GridControls[this.GridControls.Count - 1] as HashObject;
            MoveControls(targetCtrl, selectIndex, selectIndex);//还原新增加行的初始值（把最后一行的值移到当前选中行）

            AfterMoveSetDataRowNo(selectIndex, GridDataList.Count - 1);

            ReArrangeData(selectIndex);
            ReArrangeControl();
            //记录当前选中行
            if (selectindex < DetailRowCount - 1)
            {
                oldselectindex++;
            }
           GridRowSelected(GridDataList[this.selectindex] as HashObject);       
        }
        private void MoveControls(IHashObject moveControl, int moveCount, int tagVal)
        {
            // A null entry is ignored.
            if (moveControl == null)
                return;
            Border Comment = moveControl.GetValue<Border>("comment");
            Border Usercode = moveControl.GetValue<Border>("usercode_name");
            Border Borrow = moveControl.GetValue<Border>("bt1");
            Border Debit = moveControl.GetValue<Border>("bt2");
            Border Span = moveControl.GetValue<Border>("span");
            // Span's Tag is not updated. Only the comment, usercode and two amount Borders carry
            // the row index, and callers pass the same value for the grid row and the tag.
            Comment.Tag = Usercode.Tag = Borrow.Tag = Debit.Tag = tagVal;//实际行数索引
            // Fresh GUID-suffixed names keep the shifted Borders' names unique; the usercode
            // Border keeps its name.
            Comment.Name = "comment_" + Guid.NewGuid();
            Borrow.Name = "bt1_" + Guid.NewGuid();
            Debit.Name = "bt2_" + Guid.NewGuid();
            Span.Name = "span_" + Guid.NewGuid();
            Grid.SetRow(Comment, moveCount);
            Grid.SetRow(Usercode, moveCount);
            Grid.SetRow(Borrow, moveCount);
            Grid.SetRow(Span, moveCount);
            Grid.SetRow(Debit, moveCount);

        }
        /// <summary>
        /// 删除输入行
        /// </summary>
        /// <param name="removeCtrl"></param>
        private void ReMoveControls(IHashObject removeCtrl, int removeIndex)
        {
            // Removing the RowDefinition, the GridControls entry and the GridDataList item at the
            // same index relies on the three collections being aligned. Later rows keep their old
            // Grid.Row values, so the caller must renumber them, as DeleteRows does with
            // MoveControls.
            Border Comment = removeCtrl["comment"] as Border;
            Border Usercode = removeCtrl["usercode_name"] as Border;
            Border Borrow = removeCtrl["bt1"] as Border;
            Border Span = removeCtrl["span"] as Border;
            Border Debit = removeCtrl["bt2"] as Border;

            LayoutRoot.RowDefinitions.RemoveAt(removeIndex);
            LayoutRoot.Children.Remove(Comment);
            LayoutRoot.Children.Remove(Usercode);
            LayoutRoot.Children.Remove(Borrow);
            LayoutRoot.Children.Remove(Span);
            LayoutRoot.Children.Remove(Debit);
            GridControls.Remove(removeCtrl);
            //删除原有行
            GridDataList.RemoveAt(removeIndex);
            // Keeps the row count equal to the remaining RowDefinitions, which DeleteRows and
            // AddRows rely on.
            DetailRowCount = LayoutRoot.RowDefinitions.Count;
        }
        #endregion
    }
}
