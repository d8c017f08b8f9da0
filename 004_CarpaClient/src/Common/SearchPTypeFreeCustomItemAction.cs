/*
 * Backs a picker page whose grid lists the values of a custom item, and hands the chosen row back
 * to the caller through resultData. doOK reads the selected row, joins its column values into
 * Valuename, stores "typeid" and "fullname" in resultData and closes the form with DoOk. doSearch
 * and doSearchAll rewrite the "fullnamevalue" and "alldata" entries of PageParams and then refresh
 * the form. btnAddBaseValue opens one of two modal editors, chosen by
 * PageParams["customitemfrom"], and reloads the grid when that editor closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaServer.Common.Proxy;
using CarpaClient.Plug;
using Carpa.Net;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Common
{
    /// <summary>
    /// The form type is loaded from GAML in CreateForm, and the proxy type is the service this page
    /// calls through the base PageAction.
    /// </summary>
    public class SearchPTypeFreeCustomItemAction : PageAction<SearchPTypeFreeCustomItemForm, ZalmeZa.Common.Proxy.SearchPTypeFreeCustomItemServiceProxy>
    {
        /// <summary>
        /// Set to a new HashObject in Initialize, so it is null until Initialize has run; doOK
        /// writes "typeid" and "fullname" into it just before the form reports OK.
        /// </summary>
        public IHashObject resultData;

        /// <summary>
        /// Holds the slash-joined text of the last row accepted by doOK, and the same text is
        /// copied into resultData["fullname"].
        /// </summary>
        public string Valuename
        {
            get { return this.valuename; }
            set { this.valuename = value; }
        }
        string valuename = string.Empty;
        public SearchPTypeFreeCustomItemAction(SearchPTypeFreeCustomItemForm form)
            : base(form)
        {
        }

        public SearchPTypeFreeCustomItemAction()
        {
        }

        protected override SearchPTypeFreeCustomItemForm CreateForm()
        {
			// The path is relative to the client's GAML resources and must match where the page
			// layout is stored.
			return GamlReader.LoadForm<SearchPTypeFreeCustomItemForm>("Common/SearchPTypeFreeCustomItem.gaml");
        }

		public override void Initialize()
		{
			// The result holder is created before base.Initialize, so anything the base setup
			// triggers already finds a non-null resultData.
			resultData = new HashObject();
			base.Initialize();
		}
        /// <summary>
        /// 初始化查询栏
        /// </summary>
        private void InitPageInfo()
        {
            // Rebuilds the search panel from scratch: one TextEdit per grid column, labelled with
            // that column's caption and named by its index ("0", "1", ...).
            Form.SearchPnl.Items.Clear();
            for (int i = 0; i < Form.grid.Columns.Count; i++)
            {
                Galbenia.Windows.Controls.TextEdit t1 = new Galbenia.Windows.Controls.TextEdit();
                t1.Label = Form.grid.Columns[i].Caption;
                t1.Name = i.ToString();
                t1.Width = 260;
                Form.SearchPnl.Items.Add(t1);
            }

            Form.SearchPnl.Render();
        }



        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doOK(object sender, EventArgs e)
        {
            // The two checks below show the same message, so a missing row and a row with no
            // fields are treated alike.
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
            {
                MessageBox.Show("请先选择一项数据!");
            }
            else
            {
                if (row.Count == 0)
                {
                    MessageBox.Show("请先选择一项数据!");
                }
                else
                {
                    Valuename = string.Empty;
                    // Row values are looked up by column caption, not by field name, and the
                    // "账面库存" column is left out. Example: captions Code, Name and 账面库存 with values
                    // A1, Bolt and 5 give "A1/Bolt/", which becomes "A1/Bolt" after the trim
                    // below.
                    for (int i = 0; i < Form.grid.Columns.Count; i++)
                    {
                        // Valuename is reset before the loop, so a second OK on the same action
                        // does not append to the earlier text.
                        if (Form.grid.Columns[i].Caption != "账面库存")
                            Valuename += Convert.ToString(row[Form.grid.Columns[i].Caption]) + "/";
                    }
                    // The guard keeps Remove from being called on an empty string when every
                    // column was skipped.
                    if (Valuename.Length > 0)
                    {
                        Valuename = Valuename.Remove(Valuename.Length - 1);
                    }
                    // "id" falls back to 0 when the row has no such field.
                    resultData["typeid"] = row.GetValue<int>("id", 0);
                    resultData["fullname"] = Valuename;
                    // resultData is filled before DoOk, so a handler that reacts to OK can already
                    // read both keys.
                    this.Form.DoOk();
                }
            }
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCannel(object sender, EventArgs e)
        {
            Form.Close();
        }
        /// <summary>
        /// 添加自定义项
        /// </summary>
        public void btnAddBaseValue(object sender, EventArgs e)
        {
            
            // "0" takes the base-data path, which opens SelfDataEditAction in add-new mode; any
            // other value takes the second path, which opens AddCustomPlusItemValueAction with the
            // grid's column captions.
            if (PageParams["customitemfrom"].ToString()=="0")
            {//基础资料导过来的
                IHashObject data = new HashObject();
                data["datatypeid"] = PageParams["customitemid"].ToString();
                data["typename"] = PageParams["customitemname"].ToString();
                // The parent type id is always the fixed value "00000" on this path.
                data["partypeid"] ="00000";
                PageAction action = ObjectFactory.Create<PageAction>(typeof(SelfDataEditAction), data, SelfDataEditUIType.AddNew, false);
                action.ExecuteModal();
                // When the editor closes, the grid reloads with this page's current PageParams, so
                // a newly added value shows up under the same filter.
                action.Form.Closed += (sender1, e1) =>
                {
                    Form.grid.Pager.Refresh(PageParams, () =>
                    {

                    });
                };
            }
            else
            {
                string cols = string.Empty;
                for (int i = 0; i < Form.grid.Columns.Count; i++)
                {
                    // Captions are joined with commas. Example: Code and Name give "Code,Name,",
                    // and the trailing comma is trimmed below to "Code,Name".
                    cols += Form.grid.Columns[i].Caption + ",";
                }

                PageAction action = ObjectFactory.Create<PageAction>(typeof(AddCustomPlusItemValueAction));
                IHashObject custom = new HashObject();
                custom["pid"] = PageParams["customitemid"];
                // Every 'я' in the reference id list becomes a comma before the list is passed to
                // the editor as "itemids".
                custom["itemids"] = PageParams["customitemrefid"].ToString().Replace('я', ',');
                // "cols" is set only when the grid has at least one column; otherwise the editor
                // receives no "cols" key.
                if (cols.Length > 0)
                {
                    cols = cols.Remove(cols.Length - 1);
                    custom["cols"] = cols;
                }
                action.PageParams = custom;
                action.ExecuteModal();
                action.Form.Closed += (sender1, e1) =>
                {
                    Form.grid.Pager.Refresh(PageParams, () =>
                    {

                    });
                };
                
            }
        }
        /// <summary>
        /// 初始化查询框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void InitPnl(object sender, EventArgs e)
        {
            if (PageParams["customitemfrom"].ToString() == "1")
            {//礼品自定义跳过来的
            }
        }
          /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSearch(object sender, EventArgs e)
        {
            string wheres = string.Empty;

            // Every panel item is cast to TextEdit, so the panel must hold only text boxes. Each
            // non-blank box overwrites wheres, so only the text of the last filled box is sent.
            foreach (var item in Form.SearchPnl.Items)
            {
                Galbenia.Windows.Controls.TextEdit item1 = (Galbenia.Windows.Controls.TextEdit)item;
                if (item1.Text.Trim().Length == 0)
                {
                    continue;
                }
                wheres = item1.Text;
            }

            // The key is removed before it is added, so the Add that follows never meets an
            // existing "fullnamevalue" entry.
            if (PageParams.ContainsKey("fullnamevalue"))
            {
                PageParams.Remove("fullnamevalue");
              
            }
            PageParams.Add("fullnamevalue", wheres);
            if (PageParams.ContainsKey("alldata"))
            {
                PageParams.Remove("alldata");

            }
            // "alldata" is set to "0" alongside the filter text, which marks this refresh as a
            // filtered search.
            PageParams.Add("alldata", "0");
            Form.Refresh();
        }

        /// <summary>
        /// 所有数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSearchAll(object sender, EventArgs e)
        {
            if (PageParams.ContainsKey("alldata"))
            {
                PageParams.Remove("alldata");

            }
            // "alldata" is set to "1" and "fullnamevalue" is dropped, so the refresh carries no
            // filter text from an earlier doSearch.
            PageParams.Add("alldata", "1");
            if (PageParams.ContainsKey("fullnamevalue"))
            {
                PageParams.Remove("fullnamevalue");
            }
            Form.Refresh();
        }
    }
}
