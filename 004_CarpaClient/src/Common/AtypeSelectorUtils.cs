/*
 * Static helpers for a multi-select grid of hierarchical nid codes, where a child's nid begins
 * with its parent's nid. Column-change handlers call checkPar and checkCount to veto a tick by
 * setting e.Cancel. AddMoveData keeps a list of ticked rows in step with the grid, and
 * bindHistoryData re-ticks rows from a saved comma list. The two AddToTempResultList methods
 * rebuild that comma list through ref strings, dropping entries covered by the ticked node before
 * appending it.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using Carpa;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

using CarpaServer.Common.Proxy;
using System.Collections;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Common {
	/// <summary>
	/// Atype选择工具
	/// </summary>
    public class AtypeSelectorUtils {
       
        /// <summary>
        /// 选中父节点检验
        /// </summary>
        public static void checkPar(ColumnChangeEventArgs e, IHashObject data) {
            //选择的为父节点时，不允选择
            if (data["sonnum"].ToString() != "0") {
                // sonnum is compared as text, so any value other than "0" marks a node with
                // children and the change is cancelled.
                MessageBox.Show("不允许选择父节点!");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 检测最多选择多少条记录
        /// </summary>
        public static void checkCount(ColumnChangeEventArgs e, IList items) {
            // The limit is strict: 50 items pass, and 51 cancel the change.
            if (items.Count > 50) {
                MessageBox.Show("只能选择最多50条记录!");
                e.Cancel = true;
            }
        }
        
        
        /// <summary>
        /// 将移动数据项增加到临时数据集中
        /// </summary>
        public static void AddMoveData(DataGrid grid, IList list, ColumnChangeEventArgs e) {
            //判断临时集中是否存在记录
            //如果临时集记录未存在且单选框被选中，增加记录
            if (grid.SelectedRowSelected) {
                // A ticked row is appended without checking whether it is already in the list.
                list.Add(grid.SelectedRowData);
            }
            //记录存在且单选框未被选中，删除记录
            else if (!grid.SelectedRowSelected) {
                // Only the first entry whose nid matches the event's row is removed, and break
                // leaves the loop at once so enumeration does not go on over the list it just
                // changed.
                foreach (HashObject hobj in list) {
                    if (hobj["nid"].ToString() != ((HashObject)e.RowData)["nid"].ToString()) {
                        continue;
                    }
                    else {
                        list.Remove(hobj);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 绑定网格选定部分的默认值
        /// </summary>
        public static void bindHistoryData(object sender, ref string strStockList) {
            IList items = (sender as DataGrid).DataSource;
            // sender is cast and DataSource read before this check; an empty saved list then
            // returns before any row is touched.
            if (strStockList == "") return;
            string[] nids = strStockList.Split(',');
            for (int i = 0; i < items.Count; i++) {
                IHashObject hashobject = (IHashObject)items[i];
                for (int j = 0; j < nids.Length; j++) {
                    // Rows are only ever set to selected here, never cleared, so a row not named
                    // keeps its current value; for example "01,0102" ticks the rows whose nid is
                    // 01 and 0102.
                    if (hashobject["nid"].ToString() != nids[j].ToString()) {
                        continue;
                    } else hashobject["selected"] = true;
                }
            }
        }
        
        /// <summary>
        /// 增加元素到选择临时集中
        /// </summary>
        public static void AddToTempResultList(DataGrid grid, ColumnChangeEventArgs e, ref string strStockList,
       ref string strTmpStockList, IHashObject row) {
            // Ticking path: checkCount may cancel the event when more than 50 items are selected,
            // and then the comma list is rebuilt.
            if ((bool)e.Value) {//单选框被选中
                checkCount(e, grid.SequenceSelectedItems);
                //遍历已选中集合
                string[] strArray = strStockList.Split(',');                
                for (int i = 0; i < strArray.Length; i++) {
                    if (strArray[i].ToString() == "") {
                        continue;
                    }
                    //判断不包括自身及父节点则增加。
                    else if (strArray[i].ToString().Length >= row["nid"].ToString().Length) {
                        //被勾选节点与已勾选节点长度相同时，判断与父节编码相等 
                        if (strArray[i].ToString().Substring(0, row["nid"].ToString().Length)
                            == row["nid"].ToString()) {
                            // An entry at least as long as the ticked nid that starts with it,
                            // meaning the node itself or a descendant, becomes an empty segment,
                            // while other entries are copied. Example: list "01,0102,02", tick 01,
                            // strTmpStockList empty gives ",,,02", and appending 01 gives
                            // ",,,02,01".
                            strTmpStockList = strTmpStockList + ",";
                        }
                        else {
                            strTmpStockList = strTmpStockList + "," + strArray[i];
                        }
                    }
                    else {
                        strTmpStockList = strTmpStockList + "," + strArray[i];
                    }
                }
                //将结果集中的不包括自身及父节点添加到结果集中
                strStockList = strTmpStockList;
                // strTmpStockList is appended to rather than reset, so whatever the caller passed
                // in leads the result; the empty segments it leaves are skipped on the next split.
                if (strStockList != "") {
                    strStockList = strStockList + "," + row["nid"].ToString();
                }
                else {
                    strStockList = row["nid"].ToString();
                }
            }
            else {//单选框未被选中，则删除自身
                //遍历已勾选的系列结果集，判断
                string[] strArray = strStockList.Split(',');
                for (int i = 0; i < strArray.Length; i++) {
                    if (strArray[i] == "") {
                        continue;
                    }
                    //判断不包括自身则增加、
                    else if (strArray[i] == row["nid"].ToString()) {
                        // Unticking removes only an exact match, so descendants of the node stay
                        // in the list.
                        strTmpStockList = strTmpStockList + ",";
                    }
                    else {
                        strTmpStockList = strTmpStockList + "," + strArray[i];
                    }
                }
                //将结果集中的不包括自身添加到结果集中
                strStockList = strTmpStockList;
            }
        }

        /// <summary>
        /// 取消父节点增加到结果集
        /// </summary>
        public static void AddToTempResultList2(DataGrid grid, 
       ref string strStockList, ref string strTmpStockList, IHashObject row) {
            //遍历已选中结果集
            string[] strArray = strStockList.Split(',');
            // Same rebuild as the ticked branch of AddToTempResultList, without the count check or
            // the e.Value test: entries starting with row's nid are dropped and row's nid is
            // appended, so the node replaces its descendants.
            for (int i = 0; i < strArray.Length; i++) {
                if (strArray[i].ToString() == "") {
                    continue;
                }
                //判断不包括自身及父节点则增加。
                else if (strArray[i].ToString().Length >= row["nid"].ToString().Length) {
                    //被勾选节点与已勾选节点长度相同时，判断与父节编码相等 
                    if (strArray[i].ToString().Substring(0, row["nid"].ToString().Length)
                        == row["nid"].ToString()) {
                        strTmpStockList = strTmpStockList + ",";
                    }
                    else {
                        strTmpStockList = strTmpStockList + "," + strArray[i];
                    }
                }
                else {
                    strTmpStockList = strTmpStockList + "," + strArray[i];
                }
            }
            //将结果集中的不包括自身及父节点添加到结果集中
            strStockList = strTmpStockList;
            if (strStockList != "") {
                strStockList = strStockList + "," + row["nid"].ToString();
            }
            else {
                // When nothing is left, the list becomes the single nid with no leading comma.
                strStockList = row["nid"].ToString();
            }
        }
    }
}
