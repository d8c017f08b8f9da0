/*
 * Runs a selector for business units that returns the chosen row through ReturnRowData and
 * ReturnRowDataList. Rows form a hierarchy: a row with children (sonnum above zero) is entered
 * through the next-layer button, while a leaf is returned and the form is completed with DoOk.
 * doFilter refreshes the grid's pager and hides the layer buttons while a filter is active. The
 * ishave flag, exposed as HasSearched, records whether a search has run, either through doFilter
 * or through a FilterStr passed at load. Initialize and DoFormLoading read the page parameters to
 * set the unit class, column visibility, grid configuration and title.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Utils;
using CarpaClient.Base;
using Galbenia.Windows;
using Galbenia.Web;
using CarpaServer.Utils.Proxy;
using CarpaServer.Common.Proxy;
namespace CarpaClient.Common
{
    public class BtypeSelectorAction : PageAction<BtypeSelectorForm, CarpaServer.Common.Proxy.BtypeSelectorServiceProxy>, IXWBaseInfoSelectorPage
    {
        public override void Initialize()
        {
            base.Initialize();
            // The list starts empty on each Initialize. doRowDblClick appends the selected leaf
            // rows to it.
            ReturnRowDataList = new HashObjectList();

            // Layer navigation applies only to unfiltered browsing, so the previous and next
            // buttons show only when no FilterStr is passed.
            string filter = PageParams.GetValue<string>("FilterStr");
            bool ifEmpty = string.IsNullOrEmpty(filter);
            Form.btnPre.IsVisible = ifEmpty;
            Form.btnNext.IsVisible = ifEmpty;

            Form.KbtypeLimit.Value = CarpaClient.Limit.LIMIT_CLIENT_BASE_ADDNEW;
            Form.GbtypeLimit.Value = CarpaClient.Limit.LIMIT_SUPPLY_BASE_ADDNEW;
            // The value comes from BtypeClass and is later written into each row that
            // doRowDblClick returns.
            Form.BTypeLx.Value = BtypeClass(PageParams);
            SetColumnsVisable();
        }
        /// <summary>
        /// This is set by doFilter, and at load from FilterStr.
        /// </summary>
        private bool ishave = false;

        public bool HasSearched
        {
            get { return ishave; }
        }

        public XWGrid XWGrid
        {
            get { return Form.grid; }
        }

        public string ParentIdParam
        {
            get
            {
                return Form.grid.ParentIdParam;
            }
        }

        public string TypeName
        {
            get
            {
                // An empty BTypeLx maps to btype, 1 maps to bktype, and any other value maps to
                // bgtype. This reads the raw parameter, not the value BtypeClass stored, so
                // UserConfig.BtypeAll has no effect on it.
                return PageParams.GetValue<string>("BTypeLx","") == ""?"btype":PageParams.GetValue<string>("BTypeLx", "") == "1"?"bktype":"bgtype";
            }
        }

        #region 获取列的运行权限
        private void SetColumnsVisable()
        {
            // A column turned off in the configuration (ConfigVisible false) stays hidden. When
            // the setting is true or unset, the server-context flag decides, and a missing entry
            // converts to false. DesignVisible below is set from the flag regardless.
            if (Form.grid.FindColumn("sum_artotal").ConfigVisible ?? true)
            {
                Form.grid.FindColumn("sum_artotal").IsVisible = Convert.ToBoolean(ServerContext["isVisibleArtatal"]);
            }
            if (Form.grid.FindColumn("sum_aptotal").ConfigVisible ?? true)
            {
                Form.grid.FindColumn("sum_aptotal").IsVisible = Convert.ToBoolean(ServerContext["isVisibleAptotal"]);
            }
            if (Form.grid.FindColumn("sum_ystotal").ConfigVisible ?? true)
            {
                Form.grid.FindColumn("sum_ystotal").IsVisible = Convert.ToBoolean(ServerContext["isVisibleYstotal"]);
            }
            if (Form.grid.FindColumn("sum_yftotal").ConfigVisible ?? true)
            {
                Form.grid.FindColumn("sum_yftotal").IsVisible = Convert.ToBoolean(ServerContext["isVisibleYftotal"]);
            }
            Form.grid.FindColumn("sum_artotal").DesignVisible = Convert.ToBoolean(ServerContext["isVisibleArtatal"]);
            Form.grid.FindColumn("sum_aptotal").DesignVisible = Convert.ToBoolean(ServerContext["isVisibleAptotal"]);
            Form.grid.FindColumn("sum_ystotal").DesignVisible = Convert.ToBoolean(ServerContext["isVisibleYstotal"]);
            Form.grid.FindColumn("sum_yftotal").DesignVisible = Convert.ToBoolean(ServerContext["isVisibleYftotal"]);
        }

        /// <summary>
        /// 控制往来单位应收应付的显示与隐藏。当单据类型为销售相关类型时，显示往来单位应收应付信息；当单据类型为采购相关类型时，显示往来单位应付信息。
        /// 对于无法判断为销售类还是采购类业务（n、m系列累计单据）则根据配置项决定是否显示应收应付信息。
        /// </summary>
        /// <returns></returns>
        private bool ArApTotalIsVisible()
        {
            BillType billType = PageParams.GetValue<BillType>("BillType");
            // The classification string from CheckBillInfo(2, 4) is searched for the B1 (sales)
            // and B2 (purchase) markers. The named OET order and bill types count as sales or
            // purchase even without a marker, and each case also needs its UserConfig switch.
            string judge = billType.CheckBillInfo(2, 4);
            //是否为销售开单
            if ((judge.IndexOf("B1") >= 0 || billType == BillType.OET_SORDER || billType == BillType.OET_SBILL) && UserConfig.IFSaleOrderShowArAp)
            {
                return true;
            }
            //是否为采购开单,从单据类型判断
            else if ((judge.IndexOf("B2") >= 0 || billType == BillType.OET_PORDER || billType == BillType.OET_PBILL) && UserConfig.IFBuyOrderShowArAp)
            {
                return true;
            }
            //从单据归类判断，是否为销售、采购采购开单。无论是销售还是采购采购业务，应收应付都显示，但必须开启配置
            else if (judge.IndexOf("B1B2") >= 0 && UserConfig.IFSaleOrderShowArAp && UserConfig.IFBuyOrderShowArAp)
            {
                return true;
            }
            return false;
        }
        #endregion
        /// <summary>
        /// 传入参数中未指定类型或配置为显示全部时，显示全部；否则按传入参数指定的类型。
        /// </summary>
        /// <param name="_params"></param>
        /// <returns></returns>
        private string BtypeClass(IHashObject _params)
        {
            // Example: an empty BTypeLx gives 3. BTypeLx 1 gives 1 with BtypeAll off and 3 with
            // BtypeAll on.
            if (string.IsNullOrEmpty(_params.GetValue<string>("BTypeLx", string.Empty)) || UserConfig.BtypeAll) return "3";
            else return _params.GetValue<string>("BTypeLx");
        }

        #region 窗体事件
        /// <summary>
        /// 鼠标双击列表项事件
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">事件参数</param>
        public void doRowDblClick(object sender, EventArgs e)
        {
            IHashObject currentRow = Form.grid.SelectedRowData;
            if (currentRow == null) return;
            #region 处理父子层关系，有子层时进入子层，否则选中当前行
            // A sonnum of zero or below marks a leaf, which is returned. Any other row descends
            // one layer through the next button.
            if (currentRow.GetValue<int>("sonnum") <= 0)
            {
                this.ReturnRowData = currentRow;
                IDictionary<string, object> btyperow = currentRow as IDictionary<string, object>;
                // The cast to IDictionary lets btypelx be written into the row itself, so the
                // returned row carries the unit class chosen on this form.
                btyperow["btypelx"] = Form.BTypeLx.Value;
                // The same row object goes to ReturnRowData and is appended to ReturnRowDataList
                // before DoOk.
                this.ReturnRowDataList.Add(currentRow);
                this.Form.DoOk();
            }
            else
            {
                this.Form.btnNext.DoClick();
            }
            #endregion
        }



        public void doBtnSelectClick(object sender, EventArgs e)
        {
            // The select button reuses the double-click path, so it also descends into rows that
            // have children.
            doRowDblClick(sender, e);
        }

        /// <summary>
        /// 添加往来单位
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">事件参数</param>
        public void doAddBtype(object sender, EventArgs e)
        {
            BaseUtilsClient.doAddBaseInfo(Form, Form.grid.SelectedRowData, "Btype");
        }

        /// <summary>
        /// 设置往来单位应收应付显示值
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">事件参数</param>
        public void doSetArapTotal(object sender, ColumnGetDisplayTextEventArgs e)
        {
            int index = e.RowIndex;
            DataGrid grid = (sender as Column).OwningGrid;
            IHashObject rowData = grid.FindRowData(index);
            if (rowData == null) return;

            string ar = e.Text;

            // Empty or zero amounts are blanked only on parent rows, where sonnum is not 0. Leaf
            // rows keep their 0.
            if ((string.IsNullOrEmpty(ar) || ar == "0") && rowData.GetValue<int>("sonnum", 0) != 0)
            {
                e.Text = "";
            }
        }
        #endregion
        #region 实现接口
        /// <summary>
        /// 查询按钮触发事件
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">事件参数</param>
        public void doFilter(object sender, EventArgs e)
        {
            string filter = Convert.ToString(Form.filter.Value);
            XWPrevLayerButton btnPre = this.Form.btnPre;
            XWNextLayerButton btnNext = this.Form.btnNext;
            //查询条件为空时显示层级按钮，否则隐藏
            Form.btnNext.IsVisible = (string.IsNullOrEmpty(filter) ? true : false);
            btnPre.IsVisible = (string.IsNullOrEmpty(filter) ? true : false);
            // A direct cast, so the context entry must hold a bool. When it is false the add
            // button is hidden; otherwise the button follows the filter like the layer buttons.
            if ((bool)this.ServerContext["AddBtypeVisible"] == false)
            {
                Form.btnAdd.IsVisible = false;
            }
            else
            {
                Form.btnAdd.IsVisible = (string.IsNullOrEmpty(filter) ? true : false);
            }
            // parid is empty, so the query starts at the top level. ClearLayer runs after the
            // refresh in every case, and also before it when no filter is set.
            if (string.IsNullOrEmpty(filter)) Form.grid.ClearLayer();
            IHashObject _params = new HashObject();
            _params["parid"] = string.Empty;
            _params["filter"] = filter;
            this.Form.grid.Pager.Refresh(_params);
            this.Form.grid.ClearLayer();
            ishave = true;
        }
        #endregion
        /// <summary>
        /// 双击行事件
        /// </summary>
        public void doRowDbl_Click(object sender, EventArgs e)
        {
            // In the single-selection path, rows with typeid 00001 or 00002 are not returned even
            // when they are leaves. For those rows and for parents, the next button is clicked
            // only if it is visible.
            if (!this.PageParams.GetValue<bool>("ifMult"))
            {
                IHashObject currentRow = Form.grid.SelectedRowData;
                if (currentRow == null) return;
                if (currentRow.GetValue<int>("sonnum") <= 0
                    && currentRow.GetValue<string>("typeid") != "00001"
                    && currentRow.GetValue<string>("typeid") != "00002" )
                {
                    this.ReturnRowData = currentRow;
                    this.Form.DoOk();
                }
                else
                {
                    if (this.Form.btnNext.IsVisible) this.Form.btnNext.DoClick();
                }
            }
            else
            {
                IHashObject currentRow = Form.grid.SelectedRowData;

                if (currentRow == null)
                    return;
                // The multi-selection path compares sonnum as text, so any value other than 0
                // descends. Leaves go through doRowDblClick without the typeid exclusions and are
                // also appended to ReturnRowDataList.
                if (currentRow["sonnum"].ToString() != "0")
                {
                    Form.btnNext.DoClick();
                }
                else
                {
                    this.doRowDblClick(sender, e);
                }
            }
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // The tip tells the user whether a double click enters the child layer or selects the
            // row.
            if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
                new SetTipCustomerTraveler("鼠标双击即可进入子层").SetTipCustomer(sender, e);
            else
                new SetTipCustomerTraveler("鼠标双击即选择该信息").SetTipCustomer(sender, e);
        }

        /// <summary>
        /// 窗体加载完成，设置分支机构、列表配置，并按参数设置窗体标题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoFormLoading(object sender, EventArgs e)
        {
            // For the V3 and QP product names, a missing or empty stypeid is set to 00001. This
            // also makes the grid use configuration 2 below.
            if (CarpaClient.AppUtilsClient.produceName == "V3" || CarpaClient.AppUtilsClient.produceName == "QP")
            {
                if (!PageParams.ContainsKey("stypeid")
                    || PageParams["stypeid"].ToString() == ""
                    )
                    PageParams["stypeid"] = "00001";
            }
            // An empty stypeid gives configuration 1, and any other value gives 2.
            Form.grid.ConfigID = (PageParams.GetValue<string>("stypeid", string.Empty) == "" ? 1 : 2);
            // A FilterStr passed in counts as a search already done.
            ishave = !string.IsNullOrEmpty(this.PageParams.GetValue<string>("FilterStr"));
            //往来单位设置区分
            SetBtypeType();
        }


        public Carpa.Collections.IHashObject ReturnRowData { get; set; }
        public System.Collections.IList ReturnRowDataList { get; set; }

        private void SetBtypeType()
        {
            // Without captiontype the loaded title is kept. Settlement gives one title, and every
            // other value gives the other.
            if (!this.PageParams.ContainsKey("captiontype")) return;
            if (this.PageParams.GetValue<BtypeTypeEnum>("captiontype") == BtypeTypeEnum.Settlement)
            {
                Form.Title = "结算单位选择";
            }
            else
                Form.Title = "往来单位选择";
        }
        #region action 构造函数
        public BtypeSelectorAction(BtypeSelectorForm form) : base(form) { }
        public BtypeSelectorAction() { }

        protected override BtypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<BtypeSelectorForm>("Common/BtypeSelector.gaml");
        }
        #endregion
    }
}
