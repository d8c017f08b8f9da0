/*
 * A popup search page for coupon types that collects checked rows into ReturnRowDataList, which
 * the column selector reads after the page closes with OK. doQuery sets flag, clears the collected
 * rows and the text memory, and refreshes the grid pager using the user code and full name inputs.
 * doCheckSelect adds or moves checked rows through SelectorUtils and keeps the text memory in
 * step. Once a query has run, it refuses to check a row when 50 are already collected. The page
 * can be closed by a double-click, which can supply one row, or by the select button, which needs
 * at least one checked row.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Coupon.Proxy;
using System.Collections;

namespace CarpaClient.Coupon
{
    public class CouponTypeSearchAction : PageAction<CouponTypeSearchForm, CouponTypeSearchServiceProxy>, IXWBaseInfoSelectorPage, IBaseInfoSelectorPage
    {
        //记录当前弹出窗口是否已经查询
        private bool flag;
        //当前所有选中数据
        public IList ReturnRowDataList
        {
            get;
            set;
        }
        //所有已选数据
        public IList AllReturnRowDataList
        {
            get;
            set;
        }

        public CouponTypeSearchAction(CouponTypeSearchForm form)
            : base(form)
        {
        }

        public CouponTypeSearchAction()
        {
        }

        protected override CouponTypeSearchForm CreateForm()
        {
            return GamlReader.LoadForm<CouponTypeSearchForm>("Coupon/CouponTypeSearch.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Fresh lists on each initialization, so rows chosen in an earlier run of the page are
            // not returned again.
            ReturnRowDataList = new HashObjectList();
            AllReturnRowDataList = new HashObjectList();
            strStockList = "";
            if (flag) { }
        }
        public bool HasSearched
        {
            get
            {
                return flag;
            }
        }
        #region  接口实现IXWBaseInfoSelectorPage
        //关联XWGrid
        public XWGrid XWGrid
        {
            get
            {
                return Form.grid;
            }
        }
        //关联父ID参数
        public string ParentIdParam
        {
            get
            {
                return Form.grid.ParentIdParam;
            }
        }
        //关联列定义名
        public string TypeName
        {
            get
            {
                // A fixed column definition name used for the IXWBaseInfoSelectorPage interface.
                return "coupontypecolumn";
            }
        }
        #endregion
        #region 参数列表
        /// <summary>
        /// Text memory passed by ref to SelectorUtils. It is cleared when a query runs and when the
        /// page closes through either path.
        /// </summary>
        private string strStockList = "";
        #endregion
        #region 点击列，放入记忆文本
        public void doBindHistoryData(object sender, EventArgs e)
        {
            Common.SelectorUtils.bindHistoryData(
                sender, ref strStockList
                );
        }
        #endregion
        #region 点击所有明细双击行，选中行数据 并关闭窗口
        //双击
        public void doRowDbClick(object sender, EventArgs e)
        {

            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null) { return; }
            #region    双击行赋值ReturnRowDataList，
            //如果默认值设为是选中的  则能符合只有在双击时候才选中的行为
            #region 先判断是否已经选中行，以免重复添加
            if (ReturnRowDataList.Count == 0 && Form.grid.SelectedRowSelected == false)
            {
                ReturnRowDataList.Add(Form.grid.SelectedRowData);
            }
            #endregion
            #endregion
            Form.DoOk();
            strStockList = "";
        }
        #endregion
        #region 点击选中，选中行数据 并关闭窗口
        public void doBtnSelectClick(object sender, EventArgs e)
        {
            // Raises an error when nothing is checked, so the page cannot close with an empty
            // result through this button.
            UIUtils.CheckError(
                ReturnRowDataList.Count <= 0,
                "没有选中任何优惠券信息!"
                );
            Form.DoOk();
            strStockList = "";
        }
        #endregion
        #region 列打勾选择
        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            if (rowData == null) { return; }
            // The 50-row cap applies only while flag is true; doQuery sets it to true, so after a
            // query the cap is enforced.
            if (flag == true && (bool)e.Value == true && ReturnRowDataList.Count >= 50)
            {
                MessageBox.Show("只能选择最多50条记录");
                // e.Cancel is set and the method stops, so AddMoveData and the text memory do not
                // receive this change.
                e.Cancel = true;
                return;
            }
            string middleStr = ""; //中间存储文本
            //返回数据集
            Common.SelectorUtils.AddMoveData(ReturnRowDataList, e);
            //添加获取数据到文本记忆中
            Common.SelectorUtils.AddToTempResultList(
            Form.grid, e,
            ref strStockList, ref middleStr,
            rowData);
        }
        #endregion
        #region 查询
        public void doQuery(object sender, EventArgs e)
        {
            flag = true; //点击查询 条件反转
            strStockList = ""; //点击查询，清空战场
            ReturnRowDataList.Clear();
            // The pager's current parameters are cloned so that the two filter values are added
            // without changing the stored QueryParams. Null inputs are sent as empty strings.
            IHashObject temp = Form.grid.Pager.QueryParams.Clone();
            temp["usercode"] = Form.usercode.Value ?? "";
            temp["fullname"] = Form.pfullname.Value ?? "";
            Form.grid.Pager.Refresh(temp);
        }
        #endregion
    }
}
