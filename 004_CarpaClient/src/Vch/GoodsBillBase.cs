/*
 * Acts as the non-visual controller behind a goods bill form: the constructor takes the form and
 * service proxy, reads the bill type, open mode and options from the form's ServerContext, and
 * wires both detail grids to shared row handlers. It then builds the header, detail grid and menu,
 * and runs three virtual hooks in a fixed order: InitializeSelf, SetBillState,
 * OtherInitializeSelf. SetBillState turns the bill's draft, audit, preferential and
 * edit-permission values into status text and one negative edit-state code. SetBillEditState maps
 * that code onto groups of form controls. All of these methods read and write the same _BillForm
 * controls and the _BillData hash, so their call order decides which enabled, read-only and
 * visibility settings the user finally sees.
 */
using System;
using SelneFen.vch;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows.Ink;
using CarpaServer.vch;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.Proxy;
using System.Net.Sockets;
using CarpaServer.vch.Proxy;
using CarpaClient.Controls;
using System.Windows.Threading;
using System.Xml.XPath;


namespace CarpaClient.vch
{
    //单据基类(非控件)
    public partial class GoodsBillBase : IGoodsBill
    {
        //当前单据类型
        protected string _VchType = string.Empty;
        //当前单据打开方式
        protected VchUtils_OperateBill.VchOpenType _VchOpenType;
        //当前单据是否有审核审批权限
        protected string _PassAll = string.Empty;
        //当前单据是否只读
        protected bool _BillReadOnly = false;
        //当前单据是否已修改
        protected bool _BillModified = false;
        //当前单据可编辑状态
        protected int _BillEditState = 0;
        //是否红色单据
        protected bool _BillRedWord = false;
        //单据部分
        protected GoodsBillForm _BillForm = null;
        //单据控制器
        protected GoodsBillServiceProxy _BillService = null;
        //单据内部数据
        protected IHashObject _BillData;
        //单据明细部分计算公式
        protected IList _lstDetailFormula = null;
        //库存数量缓存
        protected IHashObject _StockQty = new HashObject();
        //库存数量更新标志
        protected bool _IsRefreshStockQty = false;
        //库存数量控制
        protected IHashObject _StockQty_Control = new HashObject();
        //服务器连接时间
        protected int checkclientnumber = 0;
        //物流条码结束标记
        protected IHashObject _GridChangingNoEnd = new HashObject();
        //单据合计栏字段
        protected string _BillIndexTotalFieldName = "tax_total";
        //缺省价格选择状态
        protected IHashObject _SupplyState = new HashObject();
        //当前单据存储时的内部数据
        protected IHashObject saveData;
        //当前单据存储时的用户输入数据
        protected IHashObject saveInfo;
        //单据载入顺序
        protected IHashObject _LoadOrder = new HashObject();
        /// <summary>
        /// Plain flag with no side effects; setting it does not touch the form.
        /// </summary>
        public bool BillModified
        {
            get { return _BillModified; }
            set { _BillModified = value; }
        }
        /// <summary>
        /// Exposes the form's DataSource hash captured in the constructor, so edits made through
        /// the form show up here.
        /// </summary>
        public IHashObject BillData
        {
            get { return _BillData; }
        }
        public Galbenia.Windows.Controls.NumberEdit EntryCodeQty
        {
            get
            {
                // VariableExists is checked first so a context without the EntryQtyAfterCode key
                // falls back to the standard quantity box instead of failing on lookup.
                if ((_BillForm.ServerContext).VariableExists("EntryQtyAfterCode") && Convert.ToBoolean(_BillForm.ServerContext["EntryQtyAfterCode"]))
                {
                    // The constructor shows EntryCodeQty1 and hides EntryCodeQty under this same
                    // flag, so this returns whichever quantity editor is visible.
                    return _BillForm.EntryCodeQty1;
                }
                else
                {
                    return _BillForm.EntryCodeQty;
                }
            }
        }
        #region 单据类别操作部分代码

        /// <summary>
        /// 查询类型信息
        /// </summary>
        protected string _opTypeListItem = string.Empty;
        /// <summary>
        /// Default operation type filled in by VchUtils.GetOpTypeDataSource in the constructor,
        /// used as the initial BarterType value.
        /// </summary>
        protected string _opTypeDefault = string.Empty;
        #endregion
        protected string CurrentPtypeid = string.Empty;
        protected List<string> ListPtypeid = new List<string>();
        protected List<string> ListUserCode = new List<string>();
        protected List<string> ListFullName = new List<string>();
        protected int currentIndex = -1;

        private IHashObject _tempUniqueCodeParams = null;

        private bool _isPackEnter = false;

        /// <summary>
        /// Preferential value read from the form at construction; SetBillEditState uses it to leave
        /// grid read-only state untouched when the bill was opened with a nonzero preferential
        /// amount.
        /// </summary>
        protected decimal _OldPreferential = 0;

        #region 初始化本次单据控制类对象
        /// <summary>
        /// 初始化本次单据控制类对象
        /// </summary>
        /// <param name="InBillForm"></param>
        /// <param name="InBillService"></param>
        public GoodsBillBase(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService)
        {
            //记录单据部分
            _BillForm = InBillForm;
            _BillService = InBillService;
            // The hard cast means the form's DataSource must already be a HashObject; any other
            // type throws InvalidCastException here, before any events are wired.
            _BillData = (HashObject)InBillForm.DataSource;
            //记录单据类型
            _VchType = _BillForm.ServerContext["VchType"].ToString();
            // The context value goes through string and int before the enum cast, so any integer
            // is accepted even if it matches no named open type.
            _VchOpenType = (VchUtils_OperateBill.VchOpenType)Convert.ToInt32(_BillForm.ServerContext["VchOpenType"].ToString());
            _PassAll = _BillForm.ServerContext["PassAll"].ToString();
            //根据单据打开方式设置单据的初始状态
            _BillReadOnly = _VchOpenType == VchUtils_OperateBill.VchOpenType.Show ? true : false;
            //单据数量栏部分
            _StockQty_Control["Grid"] = _BillForm.Grid;
            _StockQty_Control["Ktype"] = _BillForm.Ktype;
            //查询类型
            if ((_VchOpenType == VchUtils_OperateBill.VchOpenType.New || _VchOpenType == VchUtils_OperateBill.VchOpenType.Edit) && _BillForm.ServerContext.VariableExists("OpTypeItems") && _BillForm.ServerContext["OpTypeItems"] != null)
            {
                // Only New and Edit modes with a non-null OpTypeItems list build the type list;
                // other modes leave both strings empty.
                VchUtils.GetOpTypeDataSource((IList)_BillForm.ServerContext["OpTypeItems"], out _opTypeListItem, out _opTypeDefault);
                // Bill types 251 and 252 keep their BarterType unset; OtherInitializeSelf applies
                // the same exception when clearing posted bills.
                if (_VchType != "251" && _VchType != "252")
                {
                    _BillForm.BarterType.Value = _opTypeDefault;
                }
            }

            if (_BillForm.ServerContext.VariableExists("EntryQtyAfterCode") && Convert.ToBoolean(_BillForm.ServerContext["EntryQtyAfterCode"]))
            {
                _BillForm.EntryCodeQty.IsVisible = false;
                _BillForm.EntryCodeQty1.IsVisible = true;
                // Enter in the alternate quantity box is forwarded to the code-entry handler with
                // the code box as sender and a mode argument of 1.
                _BillForm.EntryCodeQty1.EnterPress += (sender, e) =>
                {
                    OnGridEntryCode(_BillForm.EntryCode, e, 1);
                };
            }
            
            // Both grids share one handler per event, so OnRowCalculated and OnRowDeleted receive
            // rows from either grid and must tell them apart by the sender.
            _BillForm.Grid.RowCalculated += new CarpaClient.Controls.RowCalculatedEventHandler(OnRowCalculated);            
            _BillForm.Grid2.RowCalculated += new CarpaClient.Controls.RowCalculatedEventHandler(OnRowCalculated);

            _BillForm.Grid.RowDeleted += new EventHandler(OnRowDeleted);
            _BillForm.Grid2.RowDeleted += new EventHandler(OnRowDeleted);

            // The same integer sets both grids' DisplayMode and the dropdown's SelectedIndex; for
            // example a value of 2 sets both grids to mode 2 and selects the third dropdown item.
            if (_BillForm.ServerContext.VariableExists("GridDefaultDisplayMode"))
            {
                _BillForm.Grid.DisplayMode = (DressDisplayMode)Convert.ToInt32(_BillForm.ServerContext["GridDefaultDisplayMode"]);
                _BillForm.Grid2.DisplayMode = (DressDisplayMode)Convert.ToInt32(_BillForm.ServerContext["GridDefaultDisplayMode"]);

                _BillForm.ddeDisplayMode.SelectedIndex = Convert.ToInt32(_BillForm.ServerContext["GridDefaultDisplayMode"]);
            }
            else
            {
                // Without a configured mode both grids use Standard and the dropdown is put on
                // index 1.
                _BillForm.Grid.DisplayMode = DressDisplayMode.Standard;
                _BillForm.Grid2.DisplayMode = DressDisplayMode.Standard;
                _BillForm.ddeDisplayMode.SelectedIndex = 1;
            }


            //推送头部
            CreateHead();

            //推送明细定义
            if (_BillForm.ServerContext.VariableExists("InfoGridField"))
            {
                // The grid is looked up by name rather than through _BillForm.Grid, and only when
                // the context carries an InfoGridField column list.
                var g = _BillForm.GetControl<DressGrid>("Grid");
                var field = (IList)_BillForm.ServerContext["InfoGridField"];
                CreateGrid(g, field);
            }

            //生成菜单
            CreateMenu();
            //启用会员卡功能
            if (VchUtils_VchSet.CheckVch_IsNeedVip(Convert.ToInt32(_VchType)) && _BillData.GetValue<int>("vipcardid", 0) > 0)
            {
                _BillForm.hpVip.IsVisible = true;
            }
            
            // Captured after CreateHead and CreateMenu, so it reflects the Preferential control as
            // it stands at that point.
            _OldPreferential = Convert.ToDecimal(_BillForm.Preferential.Value);

            // Accept mode leaves the unique-code checkbox and grid setting as they were; in other
            // modes a missing UseUniqueCode key means off, while a present non-bool value throws
            // on the cast.
            if (_VchOpenType != VchUtils_OperateBill.VchOpenType.Accept)
            {
                bool use_unique_code = _BillForm.ServerContext.VariableExists("UseUniqueCode") ? (bool)_BillForm.ServerContext["UseUniqueCode"] : false;
                _BillForm.CbUnique.IsVisible = use_unique_code;
                if (use_unique_code)
                {
                    var g = _BillForm.GetControl<DressGrid>("Grid");
                    g.UseUniqueCode = true;
                }
            }

            //执行各单据自有的本次控制初始化代码
            InitializeSelf();
            //根据当前能够打开的单据状态设置单据的可编辑状态
            SetBillState(_BillData);
            //执行各单据自有的其他内容的控制初始化代码
            OtherInitializeSelf();
        }
        #endregion


        #region 初始化本次单据内部数据
        /// <summary>
        /// 初始化本次单据内部数据
        /// </summary>
        public virtual void InitializeSelf()
        {
        }
        #endregion

        #region 初始化本次单据内部数据（比初始化内部数据要晚，所以在方法中的各类运算项等不进行处理，需在InitializeSelf方法中处理）
        /// <summary>
        /// 初始化本次单据内部数据（比初始化内部数据要晚，所以在方法中的各类运算项等不进行处理，
        /// 需在InitializeSelf方法中处理）
        /// </summary>
        public virtual void OtherInitializeSelf()
        {
            //已过账单据清空交易类型

            int iDraft = _BillData.GetValue<int>("draft");
            // A posted bill (draft 2) loses its BarterType selection and item lists on both
            // selectors, except for bill types 251 and 252.
            if (iDraft == 2 && _VchType != "251" && _VchType != "252")
            {
                _BillForm.BarterType.Value = null;
                _BillForm.BarterType2.Value = null;
                _BillForm.BarterType.Items.Clear();
                _BillForm.BarterType2.Items.Clear();
            }
            //显示打印次数
            if (VchUtils_VchSet.CheckShowPrintNum(int.Parse(_VchType)) && _BillData.GetValue<int>("printcontrol") == 1)
            {
                Galbenia.Windows.Controls.Label lbPrintNum = null;
                // The label is looked up by name so repeated calls reuse one label instead of
                // inserting duplicates into hpMenu30.
                lbPrintNum = _BillForm.FindControl<Galbenia.Windows.Controls.Label>("lbPrintNum");

                if (lbPrintNum == null)
                {
                    lbPrintNum = new Galbenia.Windows.Controls.Label();
                    lbPrintNum.Name = "lbPrintNum";
                    lbPrintNum.Label = "当前打印次数：";
                    lbPrintNum.Width = double.Parse("50");
                    // The label is visible only for posted (2) and awaiting-acceptance (4) bills;
                    // drafts and new bills hide it.
                    lbPrintNum.IsVisible = iDraft == 2 || iDraft == 4;
                    lbPrintNum.Text = _BillData.GetValue<string>("printnum");
                    // Inserted at position 0 of hpMenu30, then Render is called so the new item
                    // shows; the update branch below only changes properties.
                    _BillForm.hpMenu30.Items.Insert(0, lbPrintNum);
                    _BillForm.hpMenu30.Render();
                }
                else
                {
                    lbPrintNum.Width = double.Parse("50");
                    lbPrintNum.IsVisible = iDraft == 2 || iDraft == 4;
                    lbPrintNum.Text = _BillData.GetValue<string>("printnum");
                }
            }
        }
        #endregion

        #region 单据载入完成
        /// <summary>
        /// 单据载入完成时执行的过程
        /// </summary>
        public virtual void OnFormLoaded()
        {
        }
        #endregion

        #region 根据单据数据设置单据可编辑状态
        /// <summary>
        /// 根据单据数据设置单据可编辑状态、状态栏显示内容、特殊栏位显示内容
        /// </summary>
        public virtual void SetBillState(IHashObject Bill)
        {
            // A saved bill (positive vchcode) with no detail rows is treated as gone or changed; a
            // new bill with vchcode 0 passes even when empty.
            int iVchCode = Bill.GetValue<int>("vchcode", 0);
            IList details = Bill.GetValue<IList>("details", null);
            if (UIUtils.CheckAlert(iVchCode > 0 && (details == null || details.Count == 0), "当前单据已不存在，或单据状态已改变不能使用当前打开方式！"))
            {
                // The bill is marked unmodified, and Close is queued through the Dispatcher so it
                // runs after the current call chain, including the constructor, finishes.
                this._BillModified = false;
                _BillForm.Dispatcher.BeginInvoke(() =>
                {
                    _BillForm.Close();
                });
                // Returning here skips every status and edit-state step below; the constructor
                // still goes on to OtherInitializeSelf.
                return;
            }

            //控制单据编辑部分的可编辑状态
            //设置单据状态栏显示的内容
            string sValue = "";
            int iDraft = Bill.GetValue<int>("draft");
            // A missing auditstate defaults to -2, which the audit switch below treats as adding
            // no suffix.
            int iAuditState = Bill.GetValue<int>("auditstate", -2);
            switch (iDraft)
            {
                case 0:
                    sValue = "新单";
                    break;
                case 1:
                    sValue = "草稿";
                    break;
                case 2:
                    sValue = "已过账";
                    break;
                case 4:
                    sValue = "待验收";
                    break;
                case 10:
                    sValue = "POS草稿";
                    break;
                // Draft state 3 leaves the status text empty; any value not listed, other than
                // these, does the same.
                case 3:
                    break;
            }
            if (iDraft == 2)
            {
                // For posted bills with redold T, redword T marks the reversing bill and anything
                // else the reversed one, e.g. "已过账-红冲单据".
                if (Bill.GetValue<string>("redold") == "T")
                {
                    sValue += Bill.GetValue<string>("redword") == "T" ? "-红冲单据" : "-被红冲单据";
                }
                //单据过账后重新计算应收应付余额
                if (VchUtils_VchSet.CheckVch_YSYFTotal(_VchType) != 0)
                    YSYF_RefreshYSYFTotal();
            }
            else
            {
                switch (iAuditState)
                {
                    case -2:
                        break;
                    case -1:
                        sValue += "-审核不通过";
                        break;
                    case 0:
                        sValue += "-待审核";
                        break;
                    case 1:
                        sValue += "-审核通过";
                        break;
                    case 2:
                        sValue += "-不需审核";
                        break;
                }
                YSYF_GetBtypeYSYFTotal();
            }
            _BillForm.labBillState.Text = sValue;
            //设置单据性质
            int currentBillState = 0;

            //服务端调整出来的单据，不允许修改数量价格
            if(iDraft != 2 && _BillService.BillIsFromZDT(_BillData.GetValue<int>("vchcode", 0)))
                currentBillState = -7;
            //特价调整过的单据不允许修改
            if (Bill.GetValue<decimal>("preferential") != 0)
                currentBillState = -1;
            //设置限制编辑（历史单据）
            if (!Convert.ToBoolean(_BillForm.ServerContext["CanEdit"]))
                currentBillState = -3;
            //设置限制编辑（已审核单据）
            if (iAuditState >= 0 && iDraft != 2)
                currentBillState = -4;
            //只读单据或过账单据
            if (_BillReadOnly || iDraft == 2 || (iDraft == 4 && _VchOpenType != VchUtils_OperateBill.VchOpenType.Accept))
                currentBillState = -2;
            //验收单据
            if ((iDraft == 4 && currentBillState == 0) || (iDraft == 4 && iAuditState == 1))
                if (currentBillState != -2) currentBillState = -5;
            // POS drafts always end at -6, overriding every earlier rule.
            if (iDraft == 10)
            {
                currentBillState = -6;
            }

            //设置库存数量按钮显示
            if (!VchUtils_VchSet.CheckVch_IsCheckStockQty(_VchType) || currentBillState == -2 || currentBillState == -4 || iDraft == 4)
                _BillForm.btnCheckStockQty.IsVisible = false;
            else
                _BillForm.btnCheckStockQty.IsVisible = true;

            //设置刷新价格
            if (!VchUtils_VchSet.CheckVch_IsRefreshPrice(_VchType) || currentBillState == -2 || currentBillState == -4 || iDraft == 4)
            {
                _BillForm.btnRefreshPrice.IsVisible = false;
            }
            else
            {
                _BillForm.btnRefreshPrice.IsVisible = true;
                // Shown but disabled unless the context has CanRefreshPrice set to true; a present
                // non-bool value throws on the cast.
                _BillForm.btnRefreshPrice.IsEnabled = _BillForm.ServerContext.VariableExists("CanRefreshPrice") && (bool)_BillForm.ServerContext["CanRefreshPrice"];
            }

            // Worked example: draft 1, auditstate 0, preferential 0, CanEdit true, opened in Edit
            // gives -4, so the state-4 branch disables header, grids and menus and hides hpMenu29.
            SetBillEditState(currentBillState);

            SetVchRedWord(Bill.GetValue<string>("redword") == "T");

            // Red-reversal bills show the reversal operator and date columns; these columns are
            // never hidden here when redold is not T.
            if (Bill.GetValue<string>("redold") == "T")
            {
                _BillForm.GridEx.Columns["retypename"].IsVisible = true;
                _BillForm.GridEx.Columns["rdate"].IsVisible = true;
            }

            // Types 212 and 218 hide the p-prefixed columns, and also the m-prefixed ones when
            // awaiting acceptance.
            if ((_VchType == "212" || _VchType == "218"))
            {
                _BillForm.GridEx.Columns["petypename"].IsVisible = false;
                _BillForm.GridEx.Columns["pdate"].IsVisible = false;
                if (iDraft == 4)
                {
                    _BillForm.GridEx.Columns["metypename"].IsVisible = false;
                    _BillForm.GridEx.Columns["mdate"].IsVisible = false;
                }
            }

            if ((_VchType == "224" || _VchType == "232"))
            {
                _BillForm.GridEx.Columns["metypename"].IsVisible = false;
                _BillForm.GridEx.Columns["mdate"].IsVisible = false;
                _BillForm.GridEx.Columns["petypename"].IsVisible = false;
                _BillForm.GridEx.Columns["pdate"].IsVisible = false;
            }

            if (_VchType == "230")
            {
                _BillForm.GridEx.Columns["metypename"].IsVisible = false;
                _BillForm.GridEx.Columns["mdate"].IsVisible = false;
                _BillForm.GridEx.Columns["auetypename"].IsVisible = false;
                _BillForm.GridEx.Columns["audate"].IsVisible = false;
            }


            // Bill type 70 hides the second tab page.
            if (_VchType == "70")
            {
                _BillForm.tabpage2.IsVisible = false;
            }
        }
        #endregion

        #region 设置可编辑状态        
        /// <summary>
        /// 设置可编辑状态
        /// <param name="EditState">编辑状态值：0 编辑部分状态、1表头、2明细，负数值表示解除编辑状态</param>
        /// <returns></returns>
        /// </summary>
        public virtual void SetBillEditState(int EditState)
        {
            // Public entry point: the code passed here is recorded in _BillEditState, unlike the
            // nested calls made with CallSelf true.
            SetBillEditState(EditState, false);
        }

        /// <summary>
        /// 增加调用自身标记，这样能够实现嵌套调用。
        /// </summary>
        /// <param name="EditState"></param>
        /// <param name="CallSelf"></param>
        public virtual void SetBillEditState(int EditState, bool CallSelf)
        {
            // Nested calls pass CallSelf true so applying sub-states does not overwrite the state
            // recorded by the outer call.
            if (!CallSelf)
                _BillEditState = EditState;


            // The sign carries the mode and the absolute value picks the control group: -2 locks
            // the header group and 2 unlocks it. Codes with no matching branch, such as 5 or -5,
            // change no controls and only record the state.
            bool enabled = true;
            if (EditState < 0)
                enabled = false;

            //编辑状态归零
            if (Math.Abs(EditState) == 0)
            {
                SetBillEditState(1, true);
                SetBillEditState(2, true);
                SetBillEditState(6, true);
            }

            //部分编辑状态
            if (Math.Abs(EditState) == 1)
            {
                _BillForm.BCtype.IsEnabled = enabled;
                _BillForm.BCtype2.IsEnabled = enabled;
                _BillForm.Btype.IsEnabled = enabled;
                _BillForm.Ktype.IsEnabled = enabled;
                _BillForm.Ktype2.IsEnabled = enabled;

                _BillForm.hpEntryCode.IsEnabled = enabled;
                // With a nonzero opening preferential, grid read-only state is left as the form
                // set it, while the row-delete column is still toggled.
                if (_OldPreferential == 0)
                {

                    _BillForm.Grid.IsReadOnly = !enabled;
                }
                _BillForm.Grid.Columns["__rowDelete"].IsVisible = enabled;
                _BillForm.Grid.Columns["__rowDelete"].DesignVisible = enabled;

                _BillForm.EntryCode2.IsEnabled = enabled;
                _BillForm.EntryCodeQty2.IsEnabled = enabled;

                if (_OldPreferential == 0)
                {
                    _BillForm.Grid2.IsReadOnly = !enabled;
                }
                _BillForm.Grid2.Columns["__rowDelete"].IsVisible = enabled;
                _BillForm.Grid2.Columns["__rowDelete"].DesignVisible = enabled;

                _BillForm.btnLoadBill.IsEnabled = enabled;
                _BillForm.btnLoadOrder.IsEnabled = enabled;
                _BillForm.btnLoadSourceBill.IsEnabled = enabled;
                _BillForm.btnInputVip.IsEnabled = enabled;
                _BillForm.btnImport.IsEnabled = enabled;
            }

            //头部编辑状态
            if (Math.Abs(EditState) == 2)
            {
                _BillForm.vpHead1.IsEnabled = enabled;
                _BillForm.vpHead2.IsEnabled = enabled;
                _BillForm.hpHead4.IsEnabled = enabled;
                // Text editors are made read-only rather than disabled; selector and number
                // editors are disabled, and other item types in hpHead3 are not touched.
                foreach (var item in _BillForm.hpHead3.Items)
                {
                    if (item is TextEdit)
                    {
                        (item as TextEdit).IsReadOnly = !enabled;
                    }
                    else if (item is XWSelectorEdit)
                    {
                        (item as XWSelectorEdit).IsEnabled = enabled;
                    }
                    else if (item is NumberEdit)
                    {
                        (item as NumberEdit).IsEnabled = enabled;
                    }
                }

                _BillForm.hpEntryCode.IsEnabled = enabled;
                _BillForm.Grid.IsReadOnly = !enabled;
                _BillForm.Grid.Columns["__rowDelete"].IsVisible = enabled;
                _BillForm.Grid.Columns["__rowDelete"].DesignVisible = enabled;


                _BillForm.hpEntryCode2.IsEnabled = enabled;
                _BillForm.Grid2.IsReadOnly = !enabled;
                _BillForm.Grid2.Columns["__rowDelete"].IsVisible = enabled;
                _BillForm.Grid2.Columns["__rowDelete"].DesignVisible = enabled;

                
                _BillForm.hpVip.IsEnabled = enabled;
                _BillForm.hpMenu0.IsEnabled = enabled;
                _BillForm.hpMenu1.IsEnabled = enabled;
                _BillForm.hpMenu21.IsEnabled = enabled;
                _BillForm.hpMenu22.IsEnabled = enabled;
                _BillForm.hpMenu23.IsEnabled = enabled;

                // The hpMenu29 group shows only for posted bills while the group is locked, e.g.
                // in state -2.
                _BillForm.hpMenu29.IsVisible = (_BillData.GetValue<int>("draft") == 2) && !enabled;
                // Printing follows VchUtils.CanPrint for the current draft value, independent of
                // the enabled flag.
                _BillForm.btnPrint.IsEnabled = VchUtils.CanPrint(_BillForm.ServerContext, _BillData.GetValue<int>("draft"), false);
            }
            
            //价格区域编辑状态
            if (Math.Abs(EditState) == 3)
            {
                // Integer division gives ±1, e.g. -3 becomes -1, so the part-edit group is locked
                // first and then the header controls below.
                SetBillEditState(EditState / 3, true);

                _BillForm.vpHead1.IsEnabled = enabled;
                _BillForm.vpHead2.IsEnabled = enabled;
                _BillForm.hpHead4.IsEnabled = enabled;
                foreach (var item in _BillForm.hpHead3.Items)
                {
                    if (item is TextEdit)
                    {
                        (item as TextEdit).IsReadOnly = !enabled;
                    }
                    else if (item is XWSelectorEdit)
                    {
                        (item as XWSelectorEdit).IsEnabled = enabled;
                    }
                    else if (item is NumberEdit)
                    {
                        (item as NumberEdit).IsEnabled = enabled;
                    }
                }

                _BillForm.hpVip.IsEnabled = enabled;
                _BillForm.hpMenu1.IsEnabled = enabled;
            }

            //特价区域编辑状态
            if (Math.Abs(EditState) == 4)
            {
                _BillForm.vpHead1.IsEnabled = enabled;
                _BillForm.vpHead2.IsEnabled = enabled;
                _BillForm.hpHead4.IsEnabled = enabled;

                foreach (var item in _BillForm.hpHead3.Items)
                {
                    if (item is TextEdit)
                    {
                        (item as TextEdit).IsReadOnly = !enabled;
                    }
                    else if (item is XWSelectorEdit)
                    {
                        (item as XWSelectorEdit).IsEnabled = enabled;
                    }
                    else if (item is NumberEdit)
                    {
                        (item as NumberEdit).IsEnabled = enabled;
                    }
                }

                _BillForm.hpEntryCode.IsEnabled = enabled;
                _BillForm.Grid.IsReadOnly = !enabled;
                _BillForm.Grid.Columns["__rowDelete"].IsVisible = enabled;
                _BillForm.Grid.Columns["__rowDelete"].DesignVisible = enabled;


                _BillForm.hpEntryCode2.IsEnabled = enabled;
                _BillForm.Grid2.IsReadOnly = !enabled;
                _BillForm.Grid2.Columns["__rowDelete"].IsVisible = enabled;
                _BillForm.Grid2.Columns["__rowDelete"].DesignVisible = enabled;
                _BillForm.Preferential.IsEnabled = enabled;
                _BillForm.hpVip.IsEnabled = enabled;
                _BillForm.hpMenu1.IsEnabled = enabled;
                _BillForm.hpMenu21.IsEnabled = enabled;
                _BillForm.hpMenu23.IsEnabled = enabled;

                // Unlike branches 2 and 6, here hpMenu29 follows the enabled flag directly, so
                // state -4 hides it.
                _BillForm.hpMenu29.IsVisible = enabled;
            }


            //编号及头部
            if (Math.Abs(EditState) == 6)
            {
                _BillForm.Number.IsEnabled = enabled;
                _BillForm.BCtype2.IsEnabled = enabled;
                _BillForm.BCtype.IsEnabled = enabled;
                _BillForm.Etype.IsEnabled = enabled;
                _BillForm.vpHead2.IsEnabled = enabled;
                // This branch walks vpHead3's items, while branches 2, 3 and 4 walk hpHead3.
                foreach (var item in _BillForm.vpHead3.Items)
                {
                    if (item is TextEdit)
                    {
                        (item as TextEdit).IsReadOnly = !enabled;
                    }
                    else if (item is XWSelectorEdit)
                    {
                        (item as XWSelectorEdit).IsEnabled = enabled;
                    }
                    else if (item is NumberEdit)
                    {
                        (item as NumberEdit).IsEnabled = enabled;
                    }
                }

                _BillForm.hpEntryCode.IsEnabled = enabled;
                _BillForm.Grid.IsReadOnly = !enabled;
                _BillForm.Grid.Columns["__rowDelete"].IsVisible = enabled;
                _BillForm.Grid.Columns["__rowDelete"].DesignVisible = enabled;


                _BillForm.hpEntryCode2.IsEnabled = enabled;
                _BillForm.Grid2.IsReadOnly = !enabled;
                _BillForm.Grid2.Columns["__rowDelete"].IsVisible = enabled;
                _BillForm.Grid2.Columns["__rowDelete"].DesignVisible = enabled;
                _BillForm.Preferential.IsEnabled = enabled;
                _BillForm.hpVip.IsEnabled = enabled;
                _BillForm.hpMenu1.IsEnabled = enabled;
                _BillForm.hpMenu21.IsEnabled = enabled;
                _BillForm.hpMenu23.IsEnabled = enabled;

                _BillForm.hpMenu29.IsVisible = (_BillData.GetValue<int>("draft") == 2) && !enabled;
            }

            if (Math.Abs(EditState) == 7)
            {
                // Goes through the one-argument overload, so every group is first enabled and
                // _BillEditState is recorded as 0. The listed controls are then forced off with
                // literal values, so 7 and -7 behave the same.
                SetBillEditState(0);

                _BillForm.Number.IsEnabled = false;
                _BillForm.BCtype2.IsEnabled = false;
                _BillForm.BCtype.IsEnabled = false;
                _BillForm.BCtype3.IsEnabled = false;
                _BillForm.PHID.IsEnabled = false;
                _BillForm.Btype.IsEnabled = false;
                _BillForm.LimitTime.IsEnabled = false;
                _BillForm.BarterType.IsEnabled = false;
                _BillForm.vpHead3.IsEnabled = false;

                _BillForm.btnCheckStockQty.IsVisible = false;
                _BillForm.btnRefreshPrice.IsVisible = false;

                _BillForm.hpEntryCode.IsEnabled = false;
                // Only the first grid is forced read-only here; Grid2 keeps the state set by the
                // reset above.
                _BillForm.Grid.IsReadOnly = true;
                _BillForm.hpVip.IsEnabled = false;
                _BillForm.hpMenu0.IsEnabled = false;
                _BillForm.hpMenu1.IsEnabled = false;
                _BillForm.hpMenu23.IsEnabled = false;
            }

        }


        #endregion

    }
}
