/*
 * Backs a tree-grid picker for type records, with single-pick and multi-check modes. Checking rows
 * builds a comma-separated id string, a matching ◆-separated name string and the li row list.
 * Rebinding the grid re-marks rows whose ids are still in that id string. Descending into a child
 * layer is blocked when the parent row is checked. Re-filtering clears the id string and the list.
 * A plain pick, doAll, or doConfirm when the "newtcbill" parameter is set, writes a row list to
 * SelectList and confirms the form.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Bill;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using Carpa.Silverlight;
using CommonAttribute;
namespace CarpaClient.Common
{
    [ExtendMap]
    public class SearchMoreInfoByNewTCAction : PageAction<SearchMoreInfoByNewTCForm, SearchMoreInfoByNewTCServiceProxy>
    {
        /// <summary>
        /// Comma-separated typeids of the checked rows, with slots kept aligned with
        /// strStockListName.
        /// </summary>
        private string strStockList = "";
        /// <summary>
        /// Display names in the same slot order as strStockList, split on ◆, or on ';' when no ◆ is
        /// present.
        /// </summary>
        private string strStockListName = "";
        /// <summary>
        /// Rows checked so far; doConfirm hands this list to SelectList.
        /// </summary>
        private IHashObjectList li=new HashObjectList();
        public SearchMoreInfoByNewTCAction(SearchMoreInfoByNewTCForm form) : base(form)
        {
        }
        public SearchMoreInfoByNewTCAction()
        {
        }
        protected override SearchMoreInfoByNewTCForm CreateForm()
        {
            return GamlReader.LoadForm<SearchMoreInfoByNewTCForm>("Common/SearchMoreInfoByNewTC.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Any non-empty "istext" parameter switches to single-pick mode by hiding the checkbox
            // column.
            if (PageParams.GetValue<string>("istext") != null&& PageParams.GetValue<string>("istext").Length>0)
            {
                //隐藏‘选择’列
                Form.grid.FindColumn("selected").IsVisible = false;
            }
        }
        internal void doFilter(object sender, System.EventArgs e)
        {     
            //重查的时候  应该把最初的选中的数据去掉            
            strStockList = string.Empty;
            li.Clear();
            string strExp = System.Convert.ToString((Form.filter as EditControl).Value);
            // Outside the "newtcbill" mode, the next and previous layer buttons are shown only
            // while the filter text is empty.
            if (PageParams.GetValue<string>("newtcbill", "") == null || PageParams.GetValue<string>("newtcbill", "") == "")
            {
                Form.btnNext.IsVisible = Form.btnPre.IsVisible = (string.IsNullOrEmpty(strExp)) ? true : false;
            }
            var pEx = new HashObject();
            // Sends an empty strbaseid along with the filter text to the grid query.
            pEx["strbaseid"] = string.Empty;
            pEx["filter"] = strExp;           
            Form.grid.Pager.Refresh(pEx);
        }
        /// <summary>
        /// 绑定复选框HistoryData事件
        /// </summary>
        internal void doBindHistoryData(object sender, System.EventArgs e)
        {
            // Runs after data binding, so checks on rows that were paged out or left in another
            // layer show again.
            IList list = (sender as DataGrid).DataSource;
            if (strStockList != "")
            {
                string[] strsGroup = strStockList.Split(',');
                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject row = (IHashObject)list[i];
                    for (int k = 0; k < strsGroup.Length; k++)
                    {
                        // Each row's typeid is compared with every stored id; empty slots from
                        // removed entries never match a real id.
                        if (row["typeid"].ToString() == (strsGroup[k]).ToString())
                        {                            
                            row["selected"] = true;
                        }
                    }
                }
            }
        }
        internal void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;            
            if (row == null)
                return ;
            // sonnum is compared as a string, so only exactly "0" counts as a leaf row; any other
            // value opens the next layer.
            if (row.GetValue<string>("sonnum") != "0")
            {
                Form.btnNext.DoClick();
            }
            else
            {
                doSelectData(null, null);
            }
        }
        /// <summary>
        /// 进入下一层时  检查当前层级是否已经选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoLayerChanging(object sender, XWGridLayerChangingEventArgs e)
        {
            if (e.IsNext)
            {
                IHashObject row = Form.grid.SelectedRowData;
                // Leaf rows and a missing selection return without touching e.Cancel.
                if (row == null || row.GetValue<int>("sonnum")==0)
                    return;                
                if (!row.GetValue<bool>("selected"))
                {
                    e.Cancel = false;
                }
                else
                {
                    // A checked parent already covers its children, so entering its layer is
                    // refused with an error message.
                    UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
                    e.Cancel = true;
                }
                                             
            }
        }
        internal void doBinded(object sender, System.EventArgs e)
        {
            //成本提成进来设置  全部提成人  信息
            if ((PageParams.GetValue<string>("newtcbill", "")) != null && (PageParams.GetValue<string>("newtcbill", "")) != "")
            {
                IHashObject gridQueryParams = Form.grid.Pager.QueryParams;
                // Clears a leftover filter in the query parameters so later pager requests are not
                // narrowed by it.
                if (gridQueryParams.ContainsKey("filter"))
                    gridQueryParams["filter"] = "";
                // This li is a local list of the grid's rows, separate from the checked-row field.
                IList li=Form.grid.SaveData();
                // Renames the lone "root" row only when it is the sole row in the grid.
                if (li.Count == 1)
                    if (((IHashObject)li[0]).GetValue<string>("typeid_fullname") == "root")
                    {
                        IHashObject row=(IHashObject)li[0];
                        row["typeid_fullname"] = "全部提成人";
                        Form.grid.ModifyRowData(0, row, true);
                    }
            }
            
        }
        internal void doConfirm(object sender, System.EventArgs e)
        {
            //成本提成进来设置查辑窗体 EditControl的值
            if ((PageParams.GetValue<string>("newtcbill", "")) != null && (PageParams.GetValue<string>("newtcbill", "")) != "")
            {
                Form.SelectList.Value = li;
                Form.DoOk();
            }
        }
        internal void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            int i = 0;
            string strCheck = "";
            string strCheckName = "";
            IHashObject Row = (IHashObject)e.RowData;//当前行
            // When a row is checked, every stored entry whose id starts with the row's typeid is
            // dropped from both strings and from li, since it is the row itself or a descendant.
            // Other entries are kept. The row is then appended. Example: list "00001000,00002" and
            // a checked row "00001": "00001000" matches the prefix and leaves an empty slot,
            // giving ",,00002", and the append gives ",,00002,00001".
            if (Row.GetValue<bool>("selected"))
            {
                string[] strsGroup = strStockList.Split(',');
                string[] StrsName;
                if (strStockListName.Contains("◆"))
                {
                    StrsName = strStockListName.Split('◆');
                }
                else
                {
                    StrsName = strStockListName.Split(';');
                }
                string Strflag = PageParams["strflag"].ToString().ToUpper();
                for (i = 0; i < strsGroup.Length; i++)
                {
                    // Empty slots are skipped, so the leading commas built below do not pile up.
                    if ((strsGroup[i]).ToString() != "")
                    {
                        //点击父级时 应该把。它以下的子集分类都去掉
                        if (!((strsGroup[i]).ToString().Length<(Row["typeid"].ToString().Length)))
                        {
                            if ((strsGroup[i]).ToString().Substring(0, Row["typeid"].ToString().Length) == Row["typeid"].ToString())
                            {
                                // Both strings receive an empty slot together, which keeps id
                                // index i matched with name index i in StrsName.
                                strCheck += ",";
                                strCheckName += "◆";
                                // Walks backwards so RemoveAt does not shift rows that have not
                                // been checked yet.
                                for (int j = li.Count - 1; j >= 0; j--)
                                {
                                    if (((IHashObject)li[j])["typeid"].ToString() == strsGroup[i])
                                        li.RemoveAt(j);
                                }
                            }
                            else
                            {
                                strCheck = strCheck + "," + strsGroup[i];
                                strCheckName = strCheckName + "◆" + StrsName[i];
                            }
                        }
                        else
                        {
                            strCheck = strCheck + "," + strsGroup[i];
                            strCheckName = strCheckName + "◆" + StrsName[i];
                        }
                    }
                }
                strStockList = strCheck;
                strStockListName = strCheckName;
                if (strStockList != "")
                {
                    strStockList = strStockList + "," + Row["typeid"].ToString();
                    strStockListName = strStockListName + "◆" + Row["fullname"].ToString();
                }
                else
                {
                    strStockList = Row["typeid"].ToString();
                    strStockListName = Row["fullname"].ToString();
                }
                // The Contains guard keeps a row from being listed twice when it is checked again.
                if (!li.Contains(Row))
                    li.Add(Row);
            }
            else
            {
                // When a row is unchecked, only the entry equal to its typeid is blanked; its
                // descendants are left untouched.
                string[] strsGroup = strStockList.Split(',');
                string[] StrsName = strStockListName.Contains("◆") ? strStockListName.Split('◆') : strStockListName.Split(';');
                for (i = 0; i < strsGroup.Length; i++)
                {
                    //减去选中行相应的库存类型
                    if (strsGroup[i] != "")
                    {
                        if (strsGroup[i] == Row["typeid"].ToString())
                        {
                            strCheck += ",";
                            strCheckName += "◆";
                        }
                        else
                        {
                            strCheck = strCheck + "," + strsGroup[i];
                            strCheckName = strCheckName + "◆" + StrsName[i];
                        }
                    }
                }
                strStockList = strCheck;
                strStockListName = strCheckName;
                // Removes the row by reference, the same way it was added.
                if (li.Contains(Row))
                    li.Remove(Row);
            }
        }

        internal void doAll(object sender, System.EventArgs e)
        {
            // This li is a local list, so any checked rows in the field are not passed on here.
            IList li=new HashObjectList();
            IHashObject row=new HashObject();
            // A single synthetic row stands for every level; callers receive this one row instead
            // of real grid rows.
            row["typeid"] = "00000";
            row["parid"] = "root";
            row["fullname"] = "全部级别";
            li.Add(row);
            Form.SelectList.Value = li;
            Form.DoOk();
        }
        internal void doSelectData(object sender, System.EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            
            // As in doEnterPress, a row with children opens the next layer instead of being
            // picked.
            if (row.GetValue<string>("sonnum") != "0")
            {
                Form.btnNext.DoClick();
            }
            else {
                // A single pick returns a new one-row list and ignores the checked-row field.
                IHashObjectList li = new HashObjectList();
                li.Add(row);
                Form.SelectList.Value = li;
                Form.DoOk();
            }
        }
    }
}
