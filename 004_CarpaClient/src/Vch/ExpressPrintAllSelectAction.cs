/*
 * Lets the user pick up to 100 trading units from a layered, paged grid and then opens
 * ExpressPrintAllSelectShowAction for them. The picked typeids are kept in strStockList as
 * comma-joined text. doCheckBox edits that text as rows are ticked or unticked, and
 * doBindHistoryData re-ticks matching rows whenever the grid is bound again. doFilter resets the
 * selection and refreshes the pager. doYes, also reached through the Enter key, turns the text
 * into a list, has the service count it and then opens the next page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Vch.Proxy;
using Carpa.Net;

namespace CarpaClient.Vch {
    public class ExpressPrintAllSelectAction : PageAction<ExpressPrintAllSelectForm, ExpressPrintAllSelectServiceProxy> {
        public override void Initialize() {
            base.Initialize();
        }

        /// <summary>
        /// 往来端ID字符集合
        /// </summary>
        string strStockList = "";
        /// <summary>
        /// Empty entries from the split are skipped, so the blank slots that doCheckBox leaves
        /// behind do not become list items; each remaining id becomes a HashObject whose btypeid
        /// holds the id.
        /// </summary>
        public void doYes(object sender, EventArgs e) {
            string[] strStockLists = strStockList.Split(',');
            IList btypeList = new HashObjectList();
            foreach (string i in strStockLists) {
                if (string.IsNullOrEmpty(i))
                    continue;
                IHashObject btypeData = new HashObject();
                btypeData["btypeid"] = i;
                btypeList.Add(btypeData);
            }
            // CheckError is given the empty-list condition, so confirming with nothing ticked is
            // met with the message to choose a trading unit.
            UIUtils.CheckError(btypeList.Count == 0, "请选择往来单位！");
            // The raw strStockList, blank slots included, is what the service counts; the callback
            // runs only once that count returns.
            Service.GetBtypeCount(strStockList, result => {
                // The limit is 100: a count of 100 passes, a count of 101 gets the error. When the
                // count passes, the list is handed to the show page as btypeList, that page runs
                // modally, and this form closes afterwards.
                UIUtils.CheckError(result > 100, "最多选择100个往来单位，请重新选择！");
                PageAction action = ObjectFactory.Create<PageAction>(typeof(ExpressPrintAllSelectShowAction));
                action.PageParams["btypeList"] = btypeList;
                action.ExecuteModal();
                Form.DoOk();
            });
        }
        /// <summary>
        /// 明细账户列表被选中事件的响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCheckBox(object sender, ColumnChangeEventArgs e) {
            int i = 0;
            string strTemp = "";
            IHashObject rowData = (IHashObject)e.RowData;

            // A tick removes every stored entry whose text starts with the row's typeid, the
            // typeid itself included, and then appends the typeid. For example, with
            // "00001,0000200001" stored and row "00002" ticked, "00001" is kept, "0000200001" is
            // dropped, and the result is ",00001,,00002".
            if (rowData.GetValue<bool>("selected")) {

                string[] strTemps = strStockList.Split(',');
                for (i = 0; i < strTemps.Length; i++) {
                    if (strTemps[i].ToString() != "") {
                        // Entries shorter than the typeid cannot start with it, so they are kept
                        // without the Substring call, which would throw on them.
                        if (strTemps[i].ToString().Length >= rowData["typeid"].ToString().Length) {
                            if (strTemps[i].ToString().Substring(0, rowData["typeid"].ToString().Length) == rowData["typeid"].ToString()) {
                                strTemp = strTemp + ",";
                            } else {
                                strTemp = strTemp + "," + strTemps[i];
                            }
                        } else {
                            strTemp = strTemp + "," + strTemps[i];
                        }
                    }
                }
                strStockList = strTemp;
                // If the loop kept nothing because the list was empty, the typeid becomes the
                // whole list; otherwise it is appended after a comma.
                if (strStockList != "") {
                    strStockList = strStockList + "," + rowData["typeid"].ToString();
                } else {
                    strStockList = rowData["typeid"].ToString();
                }
            } else {

                // An untick removes only the exact typeid and leaves an empty slot in its place;
                // other entries that start with the same text stay.
                string[] strTemps = strStockList.Split(',');
                for (i = 0; i < strTemps.Length; i++) {
                    if (strTemps[i] != "") {
                        if (strTemps[i] == rowData["typeid"].ToString()) {
                            strTemp = strTemp + ",";
                        } else {
                            strTemp = strTemp + "," + strTemps[i];
                        }
                    }
                }
                strStockList = strTemp;
            }
        }

        /// <summary>
        /// 绑定历史选择值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBindHistoryData(object sender, EventArgs e) {
            // Runs when the grid is bound, so rows shown again after paging or changing layer
            // appear ticked if their typeid is in strStockList; rows are only ever set to selected
            // here, never cleared.
            IList list = (sender as DataGrid).DataSource;
            if (strStockList != "") {
                string[] strTemps = strStockList.Split(',');
                for (int i = 0; i < list.Count; i++) {
                    IHashObject ho = (IHashObject)list[i];
                    for (int k = 0; k < strTemps.Length; k++) {
                        if (ho["typeid"].ToString() == strTemps[k].ToString()) {
                            ho["selected"] = true;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// 剔除回车事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e) {
            // The default Enter handling is cancelled, and the key confirms the dialog through
            // doYes instead.
            e.Cancel = true;
            this.doYes(sender, e);
        }

        /// <summary>
        /// 判断往来单位级次，父节点已选中时不准向下钻取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoLayerChanging(object sender, XWGridLayerChangingEventArgs e) {
            // Only moves to the next layer are checked. A missing row or a row with a sonnum of 0
            // returns without changing e.Cancel.
            if (e.IsNext) {
                IHashObject selectedRowData = Form.grid.SelectedRowData;
                if (selectedRowData == null || selectedRowData.GetValue<int>("sonnum") == 0)
                    return;
                // A parent that is not ticked may be opened. A ticked parent gets the message and
                // the move is cancelled, so a parent and its children are not picked together.
                if (!selectedRowData.GetValue<bool>("selected")) {
                    e.Cancel = false;
                } else {
                    UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFilter(object sender, EventArgs e) {
            string result = Convert.ToString(Form.Filter.Value);

            // The next and previous buttons are shown only when the filter text is empty.
            Form.btnNext.IsVisible = Form.btnPre.IsVisible = string.IsNullOrEmpty(result);
            IHashObject filterData = new HashObject();
            filterData["Filter"] = result;
            filterData["nType"] = "true";
            // Ticks are cleared before the refresh, so a filtered search always starts from an
            // empty selection; nType is sent as the string "true" together with the filter text.
            strStockList = "";
            Form.grid.Pager.Refresh(filterData);
        }

        public ExpressPrintAllSelectAction(ExpressPrintAllSelectForm form)
            : base(form) {
        }

        public ExpressPrintAllSelectAction() {
        }

        protected override ExpressPrintAllSelectForm CreateForm() {
            return GamlReader.LoadForm<ExpressPrintAllSelectForm>("Vch/ExpressPrintAllSelect.gaml");
        }
    }
}
