/*
 * Page action behind the asset business type selector page: it loads the form from
 * Common/AcAssetBusinessTypeSelector.gaml, queries the grid and hands the picked row back through
 * ReturnRowData. AcAssetBusinessTypeSelector reads that property after the page is used.
 * ReturnRowData is reset to an empty HashObject in Initialize and again in DoFormLoading. It is
 * replaced by the grid's selected row only through doBtnSelectClick, which the select button and
 * both row double-click handlers reach. HasSearched tells whether a query has run or a filter was
 * passed in.
 */
using System;using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Common
{
    /// <summary>
    /// 资产业务类型选择
    /// </summary>
    public class AcAssetBusinessTypeSelectorAction : PageAction<AcAssetBusinessTypeSelectorForm, CarpaServer.Common.Proxy.AcAssetBusinessTypeSelectorServiceProxy>, IXWBaseInfoSelectorPage, IBaseInfoSelectorPage
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            ReturnRowData = new HashObject();
        }

        #region IBaseInfoSelectorPage 成员

        /// <summary>
        /// False until doQuery runs, or until DoFormLoading finds a non-empty filter parameter.
        /// </summary>
        private bool hasSearched=false;
        public bool HasSearched
        {
            get
            {
                return hasSearched;
            }
        }

        private IHashObject returnRowData;
        public IHashObject ReturnRowData
        {
            get 
            {
                return returnRowData;
            }
            set 
            { 
                returnRowData=value;
            }
        }

        public XWGrid XWGrid
        {
            get
            {
                return Form.grid;
            }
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
                return "acassetbusinesstype";
            }
        }

        #endregion

        #region IPageAction 成员

        /// <summary>
        /// 执行按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBtnSelectClick(object sender, EventArgs e)
        {
            // The selected row replaces ReturnRowData before the null check, so with no selection
            // ReturnRowData holds null when the message is raised.
            ReturnRowData = Form.grid.SelectedRowData;
            UIUtils.CheckError(ReturnRowData == null, "没有选中任何基本信息!");
            Form.DoOk();
        }

        /// <summary>
        /// 执行查询方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQuery(object sender, EventArgs e)
        {
            hasSearched = true;
            // Builds on the pager's current query params, setting fullname from the search box
            // (null becomes empty) and parid to the fixed "00000" on every query.
            IHashObject hashObject = Form.grid.Pager.QueryParams.Clone();
            hashObject["fullname"] = Form.pfullname.Value ?? "";
            hashObject["parid"] = "00000";
            Form.grid.Pager.Refresh(hashObject);
            Form.grid.ClearLayer();
        }

        /// <summary>
        /// Both double-click handler names lead to the same selection path as the select button.
        /// </summary>
        public void doRowDbl_Click(Object sender, EventArgs e)
        {
            this.doRowDbClick(sender, e);
        }

        public void doRowDbClick(Object sender, EventArgs e)
        {
            doBtnSelectClick(sender, e);
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoFormLoading(object sender, EventArgs e)
        {
            // Clears any earlier selection, then sets hasSearched when the page was opened with a
            // non-empty filter parameter. The selector's button sends such a filter only after
            // Enter on edited text.
            ReturnRowData = new HashObject();
            //判断参数中是否存在filter=1，如果存在则初始化不执行查询

            hasSearched = !string.IsNullOrEmpty(PageParams.GetValue<String>("filter"));
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipCustomerTraveler("鼠标双击即选择该信息").SetTipCustomer(sender, e);
        }
        #endregion

        public AcAssetBusinessTypeSelectorAction()
        {

        }

        public AcAssetBusinessTypeSelectorAction(AcAssetBusinessTypeSelectorForm form)
            : base(form) 
        {
        }

        /// <summary>
        /// Loads the same gaml page that AcAssetBusinessTypeSelector names, here without the ~/
        /// prefix.
        /// </summary>
        protected override AcAssetBusinessTypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<AcAssetBusinessTypeSelectorForm>("Common/AcAssetBusinessTypeSelector.gaml");
        }
    }
}
