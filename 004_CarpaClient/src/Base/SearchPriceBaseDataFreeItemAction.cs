/*
 * Runs a lookup dialog over a grid of base-data or custom-item values and returns the chosen row
 * as text. doOK reads each cell of the selected row by its column caption and joins the values
 * into Valuename with slashes, then closes with OK, so a caller reads Valuename after the dialog
 * returns. doSearch and doSearchAll rewrite the fullnamevalue and alldata page parameters and then
 * refresh the form. btnAddBaseValue opens one of two editors, chosen by customitemfrom, and
 * refreshes the grid when that editor closes.
 */
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Plug;
using System;
namespace CarpaClient.Base {
    /// <summary>
    /// 查询价格取数据
    /// </summary>
    public class SearchPriceBaseDataFreeItemAction :
        PageAction<SearchPriceBaseDataFreeItemForm,
        SearchPriceBaseDataFreeItemServiceProxy>
    {
        /// <summary>
        /// Slash-joined text of the row picked in doOK; it stays empty until OK has succeeded.
        /// </summary>
        public string Valuename
        {
            get { return valuename; }
            set { valuename = value; }
        }
        /// <summary>
        /// Row data that doOK takes from the grid's selected row; if it is null or empty, OK stops
        /// with a message.
        /// </summary>
        public IHashObject selectRow;
        public override void Initialize() {
            base.Initialize();
        }

        #region 初始化界面
        /// <summary>
        /// Rebuilds the search panel with one 260-wide text box per grid column, labelled with the
        /// column caption and named by its index, then renders the panel so the new boxes appear.
        /// </summary>
        private void InitPageInfo() {

            this.Form.SearchPnl.Items.Clear();
            for (int i = 0; i < this.Form.grid.Columns.Count; i++) {
                TextEdit txt = new TextEdit();
                txt.Label = this.Form.grid.Columns[i].Caption;
                txt.Name = i.ToString();
                txt.Width = 260;
                this.Form.SearchPnl.Items.Add(txt);
            }
            (this.Form.SearchPnl as PanelBase).Render();
        }
        #endregion

        string valuename = string.Empty;
        #region 确定
        public void doOK(object sender, System.EventArgs e) {
            selectRow = this.Form.grid.SelectedRowData;
            if (selectRow == null) {
                MessageBox.Show("请先选择一项数据!");
                return;
            }
            if (selectRow.Count == 0) {
                MessageBox.Show("请先选择一项数据!");
                return;
            }
            valuename = string.Empty;
            for (int i = 0; i < this.Form.grid.Columns.Count; i++) {
                // valuename is reset before the loop, so pressing OK again does not append to
                // the old text.
                valuename += Convert.ToString(selectRow[this.Form.grid.Columns[i].Caption])+ "/";
            }
          
            // Removes the trailing slash; for columns whose values are 10 and red, the loop gives
            // 10/red/ and this leaves 10/red.
            if (valuename.Length > 0)
            {
                valuename = valuename.Remove(valuename.Length - 1);
            }

            Form.DoOk();
        }
        #endregion
        #region 取消
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCannel(object sender, System.EventArgs e) {
            Form.Close();
        }
        #endregion
        #region 增加常用辅助资料
        /// <summary>
        /// 增加常用辅助资料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnAddBaseValue(object sender, System.EventArgs e) {
            // When customitemfrom is 0 the self-data editor opens for the current type; any other
            // value opens the custom-item value editor.
            if (PageParams["customitemfrom"].ToString() == "0")//资料
            {
                IHashObject row = new HashObject();
                row["datatypeid"] = PageParams["customitemid"].ToString();
                row["typename"] = PageParams["customitemname"].ToString();
                row["partypeid"] = "00000";

                
                 PageAction saction = ObjectFactory.Create<PageAction>(typeof(SelfDataEditAction), row,SelfDataEditUIType.SeleftAdd,false);//资料中的大类上覆盖这个构造方法
                 saction.ExecuteModal();

                 // Refreshes the pager with the current page parameters once the editor closes, so
                 // a newly added value shows in the list.
                 saction.Form.Closed += delegate(object sender1, System.EventArgs e1)
                 {
                     this.Form.grid.Pager.Refresh(PageParams, () => { });
                 };
            }
            else {

                // Comma-joined column captions, passed as cols so the add form receives this
                // grid's column list.
                string cols = string.Empty;
                //取出GRID列的名字
                for (int i = 0; i < this.Form.grid.Columns.Count; i++)
                {
                    cols += this.Form.grid.Columns[i].Caption + ",";
                }
                PageAction saction = ObjectFactory.Create<PageAction>(typeof(AddCustomPlusItemValueAction));
                IHashObject params_ = new HashObject();
                params_["pid"] = PageParams["customitemid"];//pid是当前传过来的ID
                // The referenced item ids arrive separated by the character я and are passed on
                // comma-separated.
                params_["itemids"] = PageParams["customitemrefid"].ToString().Replace('я', ',');
                // cols is set only when the grid has at least one column, and only after its
                // trailing comma is removed.
                if (cols.Length > 0)
                {
                    cols = cols.Remove(cols.Length - 1);
                    params_["cols"] = cols;
                }

                saction.PageParams = params_;
                saction.ExecuteModal();
                saction.Form.Closed += delegate(object sender1, System.EventArgs e1)
                 {
                     this.Form.grid.Pager.Refresh(PageParams, () => { });
                 };
            }
        }
        #endregion

        public void InitPnl(object sender, System.EventArgs e)
        {
            if (PageParams["customitemfrom"].ToString() == "1")//自定义
            {
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSearch(object sender, System.EventArgs e)
        {
            string str = string.Empty;
            // Only the text of the last non-blank box is kept; if several boxes are filled, the
            // later one wins and the earlier ones are not sent.
            foreach (object item in this.Form.SearchPnl.Items)
            {
                
                TextEdit t = (TextEdit)item;
                if (t.Text.Trim().Length == 0)
                { 
                    
                }
                else
                    str = t.Text;
            }
            // Each key is removed before Add, so a repeated search replaces the old value rather
            // than adding the same key again.
            if (PageParams.ContainsKey("fullnamevalue")) {
                PageParams.Remove("fullnamevalue");
            }
            PageParams.Add("fullnamevalue", str);

            if (PageParams.ContainsKey("alldata"))
            {
                PageParams.Remove("alldata");
            }
            // alldata 0 marks a filtered search; doSearchAll sets it to 1 instead.
            PageParams.Add("alldata", "0");
            this.Form.Refresh();
        }
        /// <summary>
        /// 查询全部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSearchAll(object sender, System.EventArgs e)
        {
            if (PageParams.ContainsKey("alldata"))
            {
                PageParams.Remove("alldata");
            }
            PageParams.Add("alldata", "1");
            // The text filter is dropped, so this refresh carries no search text.
            if (PageParams.ContainsKey("fullnamevalue"))
            {
                PageParams.Remove("fullnamevalue");
            }
            this.Form.Refresh();
        }
        #region 默认构造方法
        public SearchPriceBaseDataFreeItemAction(SearchPriceBaseDataFreeItemForm form) : base(form) {
        }
        public SearchPriceBaseDataFreeItemAction() {
        }
        #endregion
        protected override SearchPriceBaseDataFreeItemForm CreateForm() {
            // The form layout is loaded from the gaml markup file at this relative path.
            return GamlReader.LoadForm<SearchPriceBaseDataFreeItemForm>("Base/SearchPriceBaseDataFreeItem.gaml");
        }
    }
}
