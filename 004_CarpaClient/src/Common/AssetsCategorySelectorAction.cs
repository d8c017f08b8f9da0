/*
 * Lets the user pick fixed asset categories, either a single row or several, and returns the
 * result through ReturnData. doFilter refreshes the grid with a search term, doConfirm builds
 * ReturnData and closes with OK, and doAdd opens the category editor prefilled from the selected
 * row, then refreshes the grid after the editor closes. The add button is enabled only when the
 * user has the right to add fixed asset types.
 */
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using System.Collections;
using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaClient.Base;
using Galbenia.Windows.Common;
using System.Text;
using Carpa.Net;
namespace CarpaClient.Common {
    /// <summary>
    /// 选择固定资产类型
    /// </summary>
    public class AssetsCategorySelectorAction :
        PageAction<AssetsCategorySelectorForm,
        AssetsCategorySelectorServiceProxy> {
        public override void Initialize() {
            base.Initialize();
            Form.btnAdd.IsEnabled = Limit.LIMIT_FIXED_TYPE_ADD;
        }

        /// <summary>
        /// Backing field for ReturnData; it stays null until a confirm succeeds.
        /// </summary>
        private IHashObject _returnData;

        public IHashObject ReturnData {
            get { return _returnData; }
            private set { _returnData = value; }
        }

        #region 过滤
        /// <summary>
        /// 过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFilter(object sender, System.EventArgs e) {
            IHashObject param = new HashObject();
            // Only the search key is sent, so other page parameters are not part of this refresh;
            // a null value becomes an empty string.
            param["search"] = (Form.search.Value ?? "").ToString();
            Form.grid.Pager.Refresh(param);
        }
        #endregion

        #region 确认
        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, System.EventArgs e) {
            // A Type value of True switches to multi-select, which combines all selected rows into
            // one result.
            if (Form.Type.Value != null && Form.Type.Value.ToString() == "True") {
                IList selectedData_M = Form.grid.SelectedItems;
                // At least one row must be selected.
                UIUtils.CheckError(selectedData_M == null || selectedData_M.Count <= 0, "请选择基本信息！");
                StringBuilder ids = new StringBuilder();
                StringBuilder fullNames = new StringBuilder();
                for (int i = 0; i < selectedData_M.Count; i++) {
                    HashObject hresult = selectedData_M[i] as HashObject;
                    ids.AppendFormat("{0},", hresult["id"]);
                    fullNames.AppendFormat("{0};", hresult["fullname"]);
                }
                // Cuts the trailing separator; rows with ids 3 and 7 named A and B give the id 3,7
                // and the fullname A;B.
                string id = ids.ToString().Substring(0, ids.Length - 1);
                string fullname = fullNames.ToString().Substring(0, fullNames.Length - 1);
                HashObject hresultAll = new HashObject();
                hresultAll["id"] = id;
                hresultAll["fullname"] = fullname;
                ReturnData = hresultAll;
            } else {
                IHashObject result = Form.grid.SelectedRowData;
                // In single-select mode, a missing or empty row returns without closing the
                // dialog.
                if (result == null || result.Count <= 0)
                    return;
                ReturnData = result;
                Form.DoOk();
            }
            Form.DoOk();
        }
        #endregion

        #region 新增
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAdd(object sender, System.EventArgs e) {
            IHashObject result = Form.grid.SelectedRowData;
            IHashObject pageParams = new HashObject();
            // With a row selected, its user code is passed through AutoNumber to suggest the next
            // code; otherwise the code starts empty.
            pageParams["usercode"] =
                (result != null && result.Count > 0) ? BaseUtilsClient.AutoNumber((result["usercode"]).ToString()) : "";//新 增 自 动 
            pageParams["type"] = 1;
            pageParams["stypeid"] = PageParams.GetValue<string>("stypeid");
            // The caller's sfullname parameter is passed on under the editor's stypefullname key.
            pageParams["stypefullname"] = PageParams.GetValue<string>("sfullname");

            PageAction action2 = ObjectFactory.Create<PageAction>(typeof(AssetsCategoryEditAction));
            action2.PageParams = pageParams;                             //传参
            action2.ExecuteModal();
            // Refreshes the grid after the editor closes, so a new category appears.
            new ActionFormEvent().doClosedRefreshPage(Form.grid, action2);//刷新
        }
        #endregion

        #region 默认构造方法
        public AssetsCategorySelectorAction(AssetsCategorySelectorForm form) : base(form) {
        }
        public AssetsCategorySelectorAction() {
        }
        #endregion
        protected override AssetsCategorySelectorForm CreateForm() {
            return GamlReader.LoadForm<AssetsCategorySelectorForm>("Common/AssetsCategorySelector.gaml");
        }
    }
}
