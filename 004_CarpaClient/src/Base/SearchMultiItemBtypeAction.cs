/*
 * Keeps a multi-selection of grid rows as two parallel strings. strStockList holds typeid values
 * joined by commas, and strStockListName holds the fullnames joined by '◆', so the n-th name
 * belongs to the n-th id. doCheckBox updates both strings whenever a row's box changes.
 * doBindHistoryData ticks rows whose typeid is already stored when the grid binds data. doYes,
 * also reached through Enter, compacts the lists, writes them into typeid and fullname, and closes
 * with OK. DoLayerChanging blocks moving down into a ticked parent row.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
namespace CarpaClient.Base {
    public class SearchMultiItemBtypeAction:PageAction<SearchMultiItemBtypeForm,SearchMultiItemBtypeServiceProxy> {
        public override void Initialize() {
            base.Initialize();
        }
        /// <summary>
        /// Both strings stay index-aligned. A removal leaves an empty slot in each string instead
        /// of dropping the entry, and doYes later discards the empty slots.
        /// </summary>
        string strStockList="";
        string strStockListName = "";
        public void doYes(object sender, EventArgs e) {
            int i=0;

            string strNewStockList = "";
            string strNewStockListName = "";
            String[] strSList = strStockList.Split(',');
            // Reading strSList1 with the same index as strSList depends on that alignment.
            String[] strSList1 = strStockListName.Split('◆');
            // Example: ",A,,B" with names "◆a◆◆b" compacts to "A,B" and "a◆b", which is then shown
            // as "a;b".
            for (i=0; i < strSList.Length; i++) {
                if (strSList[i] != "") {
                    if (strNewStockList != "") {
                        strNewStockList += "," + strSList[i];
                        strNewStockListName += "◆" + strSList1[i];
                    } else {
                        strNewStockList = strSList[i];
                        strNewStockListName = strSList1[i];
                    }
                }
            }
            strStockList = strNewStockList;
            // From here on the name list uses ';', which is why doCheckBox splits on ';' when it
            // finds no '◆'.
            strStockListName = strNewStockListName.Replace('◆', ';');
            // The check runs on the compacted list, so a selection made only of empty slots counts
            // as empty.
            UIUtils.CheckError((strStockList == ""), "请选择基本信息！");
            Form.typeid.Value = strStockList;
            Form.fullname.Value = strStockListName;
            Form.DoOk();
        }
        public void doCheckBox(object sender, ColumnChangeEventArgs e) {
            int i=0;
            IHashObject row = (IHashObject)e.RowData;
            string strNewStockList = "";
            string strNewStockListName = "";
            // A row is refused if its sonnum is non-zero or its typeid occurs as a substring of
            // "00001,00002". e.Value is then set back to false.
            if ((int)row["sonnum"] != 0 || "00001,00002".Contains(row["typeid"].ToString())) {
                MessageBox.Show("不允许选择父节点!");
                e.Value = false;
            } else {
                String[] strSList;
                String[] strSList1;
                // When selected is true, the row's typeid is added.
                if (row.GetValue<System.Boolean>("selected")) {
                    strSList = strStockList.Split(',');
                    strSList1 = strStockListName.Contains("◆") ? strStockListName.Split('◆') : strStockListName.Split(';');
                    for (i=0; i < strSList.Length; i++) {
                        if (strSList[i] != "") {
                            // Entries shorter than the new typeid are kept, and the length test
                            // stops Substring from running past them. Entries at least as long
                            // that start with the typeid are blanked. Example: ticking "0002" with
                            // "0002001,0003" stored gives ",,0003", and then ",,0003,0002" after
                            // the append below.
                            if (strSList[i].Length < row["typeid"].ToString().Length) {
                                strNewStockList += "," + strSList[i];
                                strNewStockListName += "◆" + strSList1[i];
                            } else {
                                if (strSList[i].Substring(0, row["typeid"].ToString().Length) == row["typeid"].ToString()) {
                                    strNewStockList += ",";
                                    strNewStockListName += "◆";   
                                } else {
                                    strNewStockList += "," + strSList[i];
                                    strNewStockListName += "◆" + strSList1[i];
                                }
                            }
                           
                        }
                    }
                    strStockList = strNewStockList;
                    strStockListName = strNewStockListName;
                    // Appends the new id and name, or starts both lists with them if the rebuilt
                    // list is empty.
                    if (strStockList != "") {
                        strStockList += "," + row["typeid"].ToString();
                        strStockListName += "◆" + row["fullname"].ToString();
                    } else {
                        strStockList = row["typeid"].ToString();
                        strStockListName = row["fullname"].ToString();
                    }
                    
                }
                else
                {
                    // Unticking blanks every slot equal to the typeid and keeps the others.
                    // Example: unticking "A" from "A,B" with names "a◆b" gives ",,B" and "◆◆b",
                    // which stay aligned.
                    strSList = strStockList.Split(',');
                    strSList1 = strStockListName.Contains("◆") ? strStockListName.Split('◆') : strStockListName.Split(';');
                    for (i = 0; i < strSList.Length; i++)
                    {
                        if (strSList[i] != "")
                        {
                            if (strSList[i] != row["typeid"].ToString())
                            {
                                strNewStockList += "," + strSList[i];
                                strNewStockListName += "◆" + strSList1[i];
                            }
                            else
                            {
                                strNewStockList += ",";
                                strNewStockListName += "◆";
                            }
                        }
                    }
                    strStockList = strNewStockList;
                    strStockListName = strNewStockListName;
                }
            }
        }
        public void doBindHistoryData(object sender, EventArgs e) {
            // Rows whose typeid matches a stored id get selected set to true, so stored picks show
            // as ticked when the grid's data is bound again.
            IList lstSource = (sender as DataGrid).DataSource;
            if (strStockList != "") {
                String[] sTypesList = strStockList.Split(new Char[1]{','});
                for (int i = 0; i < lstSource.Count; i++) {
                    IHashObject row = (IHashObject)lstSource[i];
                    for (int j = 0; j < sTypesList.Length; j++) {
                        if (row["typeid"].ToString() == sTypesList[j]) {
                            row["selected"]= true;
                        }
                    }
                }
            }
        }
        public void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e) {
            // Enter's default handling is cancelled, and the selection is confirmed through doYes.
            e.Cancel = true;
            doYes(sender, e);
        }
        public void DoLayerChanging(object sender, XWGridLayerChangingEventArgs e) {
            if (e.IsNext) {
                var hasValue = Form.grid.SelectedRowData;
                // Only forward moves are checked. A move with no selected row, or onto a row with
                // sonnum 0, leaves e.Cancel as it was.
                if (hasValue == null || hasValue.GetValue<System.Int32>("sonnum")==0) return;
                if (hasValue.GetValue<bool>("selected")==false) {
                    e.Cancel = false;
                } else {
                    // Moving into a ticked parent reports an error and cancels the layer change.
                    UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
                    e.Cancel = true;
                }
            }
        }
        public void doFilter(object sender, EventArgs e) {
            string value = Convert.ToString(Form.Filter.Value);
            var btnPre = Form.btnPre;
            var btnNext = Form.btnNext;

            // Both buttons are visible exactly when the filter text is null or empty.
            bool isvalued = btnNext.IsVisible = btnPre.IsVisible = string.IsNullOrEmpty(value) ? true : false;
            IHashObject filter = new HashObject();
            // Only the Filter key is sent, with no parent id.
            filter["Filter"] = value;
            Form.grid.Pager.Refresh(filter);
        }
        public SearchMultiItemBtypeAction(SearchMultiItemBtypeForm form)
            : base(form) {

        }
        public SearchMultiItemBtypeAction() { }

        protected override SearchMultiItemBtypeForm CreateForm() {
            return GamlReader.LoadForm<SearchMultiItemBtypeForm>("Base/SearchMultiItemBtype.gaml");
        }

    }
}
