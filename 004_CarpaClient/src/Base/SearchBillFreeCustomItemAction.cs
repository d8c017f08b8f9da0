/*
 * Lets the user pick a value of a custom item from a paged grid, search it, and add new values.
 * doOK turns the chosen row into the slash-joined Valuename and finishes the form. doSearch and
 * doSearchAll rewrite the fullnamevalue and alldata page parameters before refreshing the form.
 * btnAddBaseValue opens one of two editors, chosen by customitemfrom, and refreshes the grid pager
 * with the current page parameters once that editor closes.
 */
using System;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;
using System.Windows.Controls;

namespace CarpaClient.Base
{
    public class SearchBillFreeCustomItemAction : PageAction<SearchBillFreeCustomItemForm, SearchBillFreeCustomItemServiceProxy>
    {
        /// <summary>
        /// Set by each doOK call before its checks, so it also keeps a null or empty selection.
        /// </summary>
        public IHashObject selectRow;

        string valuename = string.Empty;
        public string Valuename
        {
            get
            {
                return valuename;
            }
            set
            {
                valuename = value;
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            
        }

        private void InitPageInfo()
        {
            Form.SearchPnl.Items.Clear();
            for (int i = 0; i < Form.grid.Columns.Count; i++)
            {
                TextEdit edit = new TextEdit();
                edit.Label = Form.grid.Columns[i].Caption;
                edit.Name = i.ToString();
                edit.Width = 260;
                Form.SearchPnl.Items.Add(edit);
            }
            Form.SearchPnl.Render();
        }

        public void doOK(Object sender, EventArgs e)
        {
            this.selectRow = Form.grid.SelectedRowData;
            // A missing row and a row with no fields give the same message and leave Valuename
            // unchanged.
            if (this.selectRow == null)
            {
                MessageBox.Show("请先选择一项数据!");
            }
            else if (this.selectRow.Count == 0)
            {
                MessageBox.Show("请先选择一项数据!");
            }
            else
            {
                // Joins the selected row's values in grid column order, with "/" between them.
                // "账面库存" is skipped. For example, columns A, 账面库存 and B with values x, 5 and y
                // give "x/y". Valuename is reset first, so a second OK does not append to it.
                this.Valuename = string.Empty;
                for (int i = 0; i < Form.grid.Columns.Count; i++)
                {
                    if (Form.grid.Columns[i].Caption != "账面库存")
                        this.Valuename += Convert.ToString(this.selectRow[Form.grid.Columns[i].Caption]) + "/";
                }
                // Drops the trailing slash. Valuename stays empty only when there are no columns
                // or every column is 账面库存.
                if (this.Valuename.Length > 0)
                {
                    this.Valuename = this.Valuename.Remove(this.Valuename.Length - 1);
                }
                Form.DoOk();
            }
        }

        public void doCannel(object sender, EventArgs e)
        {
            Form.Close();
        }

        public void btnAddBaseValue(object sender, EventArgs e)
        {
            // A customitemfrom of "0" edits the item's own data through SelfDataEditAction. Any
            // other value adds values through AddCustomPlusItemValueAction.
            if (PageParams["customitemfrom"].ToString() == "0")
            {
                IHashObject ho = new HashObject();
                ho["datatypeid"] = PageParams["customitemid"].ToString();
                ho["typename"] = PageParams["customitemname"].ToString();
                ho["partypeid"] = "00000";
                PageAction action;
                action = Plug.ObjectFactory.Create<PageAction>(typeof(SelfDataEditAction), ho, SelfDataEditUIType.Edit, false);
                action.ExecuteModal();
                action.Form.Closed += delegate(object sender1, EventArgs e1)
                {
                    // The refresh passes this page's PageParams, including any fullnamevalue and
                    // alldata set by the search buttons.
                    Form.grid.Pager.Refresh(PageParams, new System.Action(() => { }));
                };
            }
            else
            {
                // Collects every grid caption, comma-joined. For captions A and B the loop gives
                // "A,B," and the trim below turns it into "A,B".
                string cols = string.Empty;
                for (int i = 0; i < Form.grid.Columns.Count; i++)
                {
                    cols += Form.grid.Columns[i].Caption+",";
                }
                PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(AddCustomPlusItemValueAction));
                IHashObject ho = new HashObject();

                ho["pid"] = PageParams["customitemid"];
                // Each 'я' in customitemrefid becomes a comma before the value is passed as
                // itemids.
                ho["itemids"] = PageParams["customitemrefid"].ToString().Replace('я', ',');
                // With no grid columns, cols stays empty and no cols key is set.
                if (cols.Length > 0)
                {
                    cols = cols.Remove(cols.Length-1);
                    ho["cols"] = cols;
                }
                action.PageParams = ho;
                action.ExecuteModal();
                action.Form.Closed += delegate(object sender1, EventArgs e1)
                {
                    Form.grid.Pager.Refresh(PageParams, new System.Action(() => { }));
                };
            }
        }

        public void InitPnl(object sender, EventArgs e)
        {
            if (PageParams["customitemfrom"].ToString() == "1")
            {
                
            }
        }

        public void doSearch(object sender, EventArgs e)
        {
            string fullnamevalue = string.Empty;
            // Only one search text is sent, and the last edit with non-blank text wins. Edits
            // holding "", "ab" and "cd" give "cd", and all-blank edits give an empty string. The
            // chosen text is sent untrimmed.
            foreach (var item in Form.SearchPnl.Items)
            {
                TextEdit te = (TextEdit)item;
                if (te.Text.Trim().Length == 0)
                {
                    continue;
                }
                else
                fullnamevalue = te.Text;
            }
            // Each key is removed before Add, so a repeated search never adds a key that already
            // exists.
            if (PageParams.ContainsKey("fullnamevalue"))
            {
                PageParams.Remove("fullnamevalue");
            }
            PageParams.Add("fullnamevalue", fullnamevalue);

            if (PageParams.ContainsKey("alldata"))
            {
                PageParams.Remove("alldata");
            }
            // alldata is "0" here and "1" in doSearchAll, which also drops fullnamevalue, so the
            // two buttons never leave a search text together with alldata "1".
            PageParams.Add("alldata", "0");
            Form.Refresh();
        }

        public void doSearchAll(object sender, EventArgs e)
        {
            if (PageParams.ContainsKey("alldata"))
            {
                PageParams.Remove("alldata");
            }
            PageParams.Add("alldata", "1");

            if (PageParams.ContainsKey("fullnamevalue"))
            {
                PageParams.Remove("fullnamevalue");
            }
            Form.Refresh();
        }


        public SearchBillFreeCustomItemAction(SearchBillFreeCustomItemForm form) : base(form)
        {

        }

        public SearchBillFreeCustomItemAction()
        {

        }


        protected override SearchBillFreeCustomItemForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SearchBillFreeCustomItemForm>("Base/SearchBillFreeCustomItem.gaml");
        }
    }
}
