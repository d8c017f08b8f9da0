/*
 * Partial form for an accounting voucher bill, backed by the voucher bill service proxy. The
 * constructor hooks the Loaded handler, builds the markup and pre-creates five UI grid rows. On
 * load it runs Create and then, in a deferred dispatcher call, continues any pending print and
 * closes itself when the page was opened with continueprint set to true. Per-row edit flags live
 * in rowEditList, indexed by the 1-based selectindex. Together with gridisreadonly, these flags
 * gate both CanRowEdit and the jump from the bill comment box into the first row's comment cell,
 * whose controls GridControls holds under names such as comment.
 */
using System.Collections;
using Carpa.Collections;
using System.Windows;
using System.Collections.Generic;
using System;
using System.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaClient;
using CarpaClient.Vch;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaServer.AC.Proxy;
using System.Windows.Threading;
using System.Linq;
using GraspControls;
using Label = Galbenia.Windows.Controls.Label;

namespace CarpaClient.AC
{
    [WebServiceProxyType(typeof(VoucherBillServiceProxy))]
    public partial class HHVoucher : Form
    {
        public HHVoucher.ChangeTag changeTag { get; set; }

        private bool isScroll = false;
        public SaveEnmu saveMenu;
        public IList BathPrintList;

        /// <summary>
        /// True only when the grid is editable and selectindex, a 1-based row number, falls inside
        /// rowEditList. For example, selectindex 3 reads rowEditList[2], while 0 or a value past
        /// the list's count returns false instead of throwing.
        /// </summary>
        public bool CanRowEdit
        {
            get
            {
                if (gridisreadonly || selectindex < 1) return false;

                if (selectindex > rowEditList.Count) return false;
                return rowEditList[selectindex-1];
            }
        }

        private string FlagName
        {
            get
            {
                return flagName;
            }
            // Keeps the label and its frame in step: an empty string hides the label and sets the
            // border to zero, and any other value shows the label with a border of 2 on each side.
            set
            {
                flagName = value;
                lbFlagName.Text = value;
                if (value == "")
                {
                    paFlagName.BorderThickness = new Thickness(0, 0, 0, 0);
                    lbFlagName.IsVisible = false;
                }
                else
                {
                    paFlagName.BorderThickness = new Thickness(2, 2, 2, 2);
                    lbFlagName.IsVisible = true;
                }
            }
        }

        public CarpaServer.AC.Proxy.VoucherBillServiceProxy Service
        {
            // Casts the base form's service to the voucher proxy type named in the class
            // attribute, so the base Service must hold that type.
            get { return (CarpaServer.AC.Proxy.VoucherBillServiceProxy)base.Service; }
        }

        public int acVoucherTypeGroup;
        public int AcPeriodSystem = 0;
        //记录单据的保存状态
        private BillSaveState billSaveState;
        //记录单据的打开状态
        private BillOpenState billOpenState;
        //记录单据的当前状态
        private BillCurrentState billCurrState;

        private int vchcode;

        private NdxRecord ndxRec;
        private int FExecPreNext;
        private string focusdName = "";
        private DateTime oldDate;
        private bool isSelectOldColumn = false;
        public int MaxRowCount = 500;
        public bool ctlCashrun = false;

        private bool FSaveButton = false;
        private bool isCapitalVoucher = false;
        private IList<bool> rowEditList = new List<bool>();
        private IList fCdsVType = new ArrayList();
        private IHashObject FormData = new HashObject();
        public bool gridisreadonly = true;

        private double SysMax = 1000000000;
        private double SysMin = -1000000000;

        public int DetailRowCount = 0;

        private string flagName = "";
        private bool _modified;

        private CarpaClient.Controls.BLTotalColumnProperty property = new CarpaClient.Controls.BLTotalColumnProperty();
        public int selectindex;
        private int oldselectindex;
        private double StackPanelWidth;

        protected int RowHeight = 48;

        public IHashObjectList GridControls = new HashObjectList();
        public IList GridDataList = new ArrayList();
        public HHVoucher()
        {
            // Doloaded runs when the form is loaded, by which time the rows created in this
            // constructor already exist.
            Loaded += Doloaded;
            // Required to initialize variables

            InitializeComponent();

            // Pre-builds five UI rows before the form is shown.
            for (int i = 0; i < 5; i++)
            {
                CreateUIRow(-1);
            }
        }

        public void Doloaded(object sender, EventArgs e)
        {
            Create();

            // Deferred to the dispatcher so printing starts after Create and the current load
            // handling finish. The page flag defaults to false, and the form closes only when the
            // key is present and set to true.
            Dispatcher.BeginInvoke(() =>
            {
                var cp = PageParams.GetValue("continueprint", false);
                ClientBillUtils.ContinuePrint((ReportAction)Print.Action, cp);

                if (PageParams.ContainsKey("continueprint"))
                {
                    if (cp == true)
                    {
                        Close();
                    }
                }
            });
            //单据备注补加enter事件
            FComment.KeyDown += FComment_KeyDown;
        }
        private void FComment_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Tab, Enter (platform key code 13) or Down moves focus from the bill comment into the
            // first grid row's comment cell, but only when edit flags exist and the grid is not
            // read-only.
            if (e.Key == System.Windows.Input.Key.Tab || e.PlatformKeyCode == 13 || e.Key == System.Windows.Input.Key.Down)
            {
                bool focus = rowEditList.Count > 0;
                focus = focus && !gridisreadonly;
                if (focus)
                {
                    if (GridControls.Count > 0)
                    {
                        IHashObject uirow = GridControls[0];
                        // The comment cell is a Border around an HPanel whose item 1 is the
                        // display label and item 0 is the editor. Hiding the label and showing the
                        // editor switches the cell into edit mode before it takes focus.
                        Label lb = ((uirow["comment"] as Border).Child as HPanel).Items[1] as Label;
                        GraspXWSelectorEdit text = ((uirow["comment"] as Border).Child as HPanel).Items[0] as GraspXWSelectorEdit;
                        lb.Visibility = Visibility.Collapsed;
                        text.Visibility = Visibility.Visible;
                        text.Focus(true);
                    }
                }
            }
        }
    }
}
