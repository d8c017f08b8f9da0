/*
 * Lets the user tick several grid rows and keeps the choice as two parallel strings: ids joined by
 * commas and names joined by semicolons. Every tick or untick edits both strings through
 * doCheckBox. doFilter clears them and reloads the grid with the filter text. doConfirm, also
 * reached by Enter, needs at least one id, writes both strings into the typeid and fullname fields
 * and closes with OK. The strings must stay in step, because removal pairs ids and names by
 * position.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    public class PosMultSelectorAction : PageAction<PosMultSelectorForm, PosMultSelectorServiceProxy> {
        /// <summary>
        /// Comma-separated typeid values of ticked rows, in tick order; empty means nothing is
        /// selected.
        /// </summary>
        string strStockList = "";
        /// <summary>
        /// Semicolon-separated fullname values, index-aligned with strStockList.
        /// </summary>
        string strStockListName = "";
        public override void Initialize() {
            base.Initialize();
            // Both strings are cleared on initialization so the selection starts empty.
            strStockList = "";
            strStockListName = "";
        }

        /// <summary>
        /// grid键盘上enter键处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Enter is cancelled for the grid and handled as a confirm, so the empty-selection
            // check in doConfirm still applies.
            e.Cancel = true;
            doConfirm(sender, e);
        }

        internal void doFilter(object sender, EventArgs e)
        {
            // The grid is reloaded with new rows, so the collected selection is dropped; strbaseid
            // is always sent empty.
            strStockList = string.Empty;
            strStockListName = string.Empty;
            string filter = (this.Form.filter.Value).ToString();
            IHashObject condition = new HashObject();
            condition["strbaseid"]= string.Empty;
            condition["filter"] = filter;
            this.Form.grid.Pager.Refresh(condition);
        }
       
        public void doConfirm(object sender, EventArgs e) {
            // An empty id string is how "nothing selected" is detected.
            UIUtils.CheckError(strStockList == "", "请选择POS终端！");                                                
            Form.typeid.Value = strStockList;
            Form.fullname.Value = strStockListName;
            
            Form.DoOk();                                    
        }

        /*多选数据验证*/
        internal void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            int i = 0;
            string place1 = "";
            string place2 = "";
            IHashObject rowData = (IHashObject)e.RowData;
            // A tick appends the row. Example: ids "A" and names "An", then ticking row B named
            // "Bn" gives "A,B" and "An;Bn".
            if (rowData.GetValue<bool>("selected"))
            {
                place1 = strStockList;
                place2 = strStockListName;
                // The first entry gets no leading separator.
                if (string.IsNullOrEmpty(place1))                                    
                {                              
                    place1 += rowData.GetValue<string>("typeid", "");
                    place2 += rowData.GetValue<string>("fullname", "");
                }
                else
                {
                    place1 = place1 + "," + rowData.GetValue<string>("typeid", "");
                    place2 = place2 + ";" + rowData.GetValue<string>("fullname", "");
                }
                strStockList = place1;
                strStockListName = place2;
            }
            else
            {
                // An untick rebuilds both strings, skipping every id equal to this row's typeid
                // and the name at the same index. Example: "A,B,C" with "An;Bn;Cn", unticking B
                // gives "A,C" and "An;Cn".
                string[] s = strStockList.Split(','); string[] s1 = strStockListName.Split(';');
                for (i = 0; i < s.Length; i++)
                {
                    // A match is skipped, so duplicate ids are all removed at once.
                    if (rowData["typeid"].ToString() == s[i])
                    {
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(place1))                        
                        {                           
                            place1 += s[i];
                            place2 += s1[i];
                        }
                        else
                        {
                            place1 = place1 + "," + s[i];
                            place2 = place2 + ";" + s1[i];
                        }
                    }
                }
                strStockList = place1;
                strStockListName = place2;
            }
        }
        public PosMultSelectorAction(PosMultSelectorForm form) : base(form) { }

        public PosMultSelectorAction() : base() { }

         
        protected override PosMultSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PosMultSelectorForm>("Common/PosMultSelector.gaml");
        }
    }
}
