/*
 * Lets the user tick several entries in a layered grid and hands back their typeids and fullnames.
 * The selection lives in two strings kept in step: strStockList joins typeids with commas,
 * strStockListName joins fullnames with semicolons, and entry i of one matches entry i of the
 * other. doCheckBox edits both and leaves empty slots where entries are dropped, and
 * doBindHistoryData re-ticks rows when the grid binds data. doBtnSelectClick squeezes out the
 * empty slots and returns the result through ReturnTypeid and ReturnFullname. A filtered list,
 * from the FilterStr page parameter or from doFilter, hides the layer buttons.
 */
using System;
using System.Collections;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaClient.Utils;

using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    public class AllStypeSelectorAction : PageAction<AllStypeSelectorForm, AllStypeSelectorServiceProxy>, IXWBaseInfoSelectorPage
    {
        public string ReturnTypeid { set; get; }
        public string ReturnFullname { set; get; }

        private string strStockList = "";
        private string strStockListName = "";

        public override void Initialize()
        {
            base.Initialize();

            strStockList = "";
            strStockListName = "";

            string vFilter = PageParams.GetValue<string>("FilterStr");
            // A preset FilterStr gives a filtered list, so the previous and next layer buttons are
            // shown only when it is empty.
            bool visible = string.IsNullOrEmpty(vFilter);

            Form.btnPre.IsVisible = visible;
            Form.btnNext.IsVisible = visible;
        }

        /// <summary>
        /// Backs HasSearched: it is set on loading when FilterStr is present and becomes true after
        /// every doFilter.
        /// </summary>
        private bool flag;
        public void onLoading(object sender, EventArgs e)
        {
            flag = !string.IsNullOrEmpty(PageParams.GetValue<string>("FilterStr"));
        }

        public bool HasSearched
        {
            get
            {
                return flag;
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

        /// <summary>
        /// Gives a fixed type key for the selector page contract.
        /// </summary>
        public string TypeName
        {
            get
            {
                return "allstype";
            }
        }

        public void doBtnSelectClick(object sender, EventArgs e)
        {

            int i = 0;
            string s1 = "";
            string s2 = "";
            // Compacts the selection, keeping only non-empty typeids and the name at the same
            // index. For ",0001,,0002" and ";A;;B" this gives "0001,0002" and "A;B".
            string[] arrTypeid = strStockList.Split(',');
            string[] arrFullname = strStockListName.Split(';');
            for (i = 0; i < arrTypeid.Length; i++)
            {
                if (arrTypeid[i] != "")
                {
                    if (s1 != "")
                    {
                        s1 = s1 + "," + arrTypeid[i];
                        s2 = s2 + ";" + arrFullname[i];
                    }
                    else
                    {
                        s1 = arrTypeid[i];
                        s2 = arrFullname[i];
                    }
                }
            }
            strStockList = s1;
            strStockListName = s2;
            UIUtils.CheckError(strStockList == "", "请选择基本信息！");
            ReturnTypeid = strStockList;
            ReturnFullname = strStockListName;
            Form.DoOk();
        }

        public void doFilter(object sender, EventArgs e)
        {
            // A new search discards the current selection in both lists.
            strStockList = string.Empty;
            strStockListName = string.Empty;

            string v = Convert.ToString(Form.filter.Value);

            XWPrevLayerButton b = Form.btnPre;
            XWNextLayerButton b2 = Form.btnNext;

            bool visible = string.IsNullOrEmpty(v);
            b2.IsVisible = visible;
            b.IsVisible = visible;

            // An empty filter returns the grid to its top layer before reloading, and parid is
            // sent empty for every reload made here.
            if (string.IsNullOrEmpty(v))
                Form.grid.ClearLayer();

            IHashObject filter = new HashObject();
            filter["parid"] = string.Empty;
            filter["filter"] = v;

            Form.grid.Pager.Refresh(filter);
            flag = true;
        }

        public void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            int i = 0;
            int j = 0;
            // iSon starts at 1 to count the row being ticked.
            int iSon = 1;
            string s1 = "";
            string s2 = "";

            IHashObject newRow = (IHashObject)e.RowData;
            if (newRow.GetValue<bool>("selected"))
            {

                // The limit is checked only when something is already selected. With 30 non-empty
                // typeids, iSon reaches 31, and if sysInputCount holds 30 the tick is cancelled.
                if (strStockList != "")
                {
                    string[] arrSon = strStockList.Split(',');
                    for (j = 0; j < arrSon.Length; j++)
                    {
                        if (arrSon[j] != "")
                        {
                            iSon = iSon + 1;
                        }
                    }
                    if (Convert.ToInt32(iSon) > Convert.ToInt32(Form.sysInputCount.Value))
                    {
                        e.Cancel = true;
                        MessageBox.Show("选择基本信息数目不能超过30个，请确认！");
                        return;
                    }
                }

                // Rebuilds the list, blanking every entry that begins with the new typeid and
                // keeping the rest. For example, "0001,00020001" with new typeid "0002" becomes
                // ",0001," and then ",0001,,0002" once the new row is appended. An existing copy
                // of the same typeid is blanked as well, so it is not listed twice.
                string[] arrTypeid = strStockList.Split(',');
                string[] arrFullname = strStockListName.Split(';');
                for (i = 0; i < arrTypeid.Length; i++)
                {
                    if (arrTypeid[i].ToString() != "")
                    {
                        // Entries shorter than the new typeid cannot begin with it, so they are
                        // kept unchanged.
                        if (arrTypeid[i].ToString().Length >= newRow["typeid"].ToString().Length)
                        {
                            if (arrTypeid[i].ToString().Substring(0, newRow["typeid"].ToString().Length) == newRow["typeid"].ToString())
                            {
                                s1 = s1 + ",";
                                s2 = s2 + ";";
                            }
                            else
                            {
                                s1 = s1 + "," + arrTypeid[i];
                                s2 = s2 + ";" + arrFullname[i];
                            }
                        }
                        else
                        {
                            s1 = s1 + "," + arrTypeid[i];
                            s2 = s2 + ";" + arrFullname[i];
                        }
                    }
                }
                strStockList = s1;
                strStockListName = s2;
                // Any kept or blanked entry makes the list non-empty, so the comma form is used;
                // plain assignment happens only when the list had no non-empty entries.
                if (strStockList != "")
                {
                    strStockList = strStockList + "," + newRow["typeid"].ToString();
                    strStockListName = strStockListName + ";" + newRow["fullname"].ToString();
                }
                else
                {
                    strStockList = newRow["typeid"].ToString();
                    strStockListName = newRow["fullname"].ToString();
                }
            }
            else
            {
                // Unticking blanks only an exact typeid match and leaves an empty slot in both
                // strings, so they stay index-aligned.
                string[] arrTypeid = strStockList.Split(',');
                string[] arrFullname = strStockListName.Split(';');
                for (i = 0; i < arrTypeid.Length; i++)
                {
                    if (arrTypeid[i] != "")
                    {
                        if (arrTypeid[i] == newRow["typeid"].ToString())
                        {
                            s1 = s1 + ",";
                            s2 = s2 + ";";
                        }
                        else
                        {
                            s1 = s1 + "," + arrTypeid[i];
                            s2 = s2 + ";" + arrFullname[i];
                        }
                    }
                }
                strStockList = s1;
                strStockListName = s2;
            }
        }

        public void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Enter confirms the choice like the Select button, and its default handling is
            // cancelled.
            e.Cancel = true;
            doBtnSelectClick(sender, e);
        }
        public void DoLayerChanging(object sender, XWGridLayerChangingEventArgs e)
        {
            // Only moves into a child layer are checked; moving back is not blocked here.
            if (e.IsNext)
            {
                IHashObject rowData = Form.grid.SelectedRowData;
                // If no row is selected, or the row has sonnum 0, the handler returns without
                // touching e.Cancel.
                if (rowData == null || rowData.GetValue<int>("sonnum") == 0)
                    return;

                // A ticked row cannot be opened, while an unticked one is explicitly allowed.
                if (!rowData.GetValue<bool>("selected"))
                    e.Cancel = false;
                else
                {
                    UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
                    e.Cancel = true;
                }
            }
        }



        public AllStypeSelectorAction(AllStypeSelectorForm form)
            : base(form)
        {
        }

        public AllStypeSelectorAction() { }

        protected override AllStypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<AllStypeSelectorForm>("Common/AllStypeSelector.gaml");
        }
        public void doBindHistoryData(object sender, EventArgs e)
        {
            // Runs with the grid as sender and ticks every bound row whose typeid equals a stored
            // entry, so earlier picks show as selected again.
            IList ilBody = (sender as DataGrid).DataSource;
            if (strStockList != "")
            {
                string[] PackUnits = strStockList.Split(',');
                for (int iBody = 0; iBody < ilBody.Count; iBody++)
                {
                    IHashObject dr = (IHashObject)ilBody[iBody];
                    for (int i = 0; i < PackUnits.Length; i++)
                    {
                        if (dr["typeid"].ToString() == PackUnits[i].ToString())
                        {
                            dr["selected"] = true;
                        }
                    }
                }
            }
        }
    }
}
