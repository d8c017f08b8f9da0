/*
 * Drives the bill column configuration page. A tree of bill types chooses which columns the grid
 * pages in, and the handlers change a column's display or remember flag, rename columns, change
 * the numbering setting, add custom columns and set the default display mode through the service.
 * Most server replies end in a grid pager refresh. doChangeNode is the hub: it enables buttons
 * from the node's leaf status and ServerContext permission flags, and it stores the selected
 * vchtype and bill type in fields that SelectCustField reads later. A node must therefore be
 * selected before custom columns are added.
 */
using System;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.BillCodeSet.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa.Collections;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using TreeView = Galbenia.Windows.Controls.TreeView;

namespace CarpaClient.BillCodeSet
{
    public class BillConfigAction : PageAction<BillConfigForm, BillConfigServiceProxy>
    {
        /// <summary>
        /// Id of the selected tree node, set by doChangeNode; group nodes carry ids offset by 1000.
        /// </summary>
        private string strvchtype;
        /// <summary>
        /// Bill type found by subtracting 1000 from the node's own or parent's id. 0 means no
        /// single type, which SelectCustField treats as every type under the node.
        /// </summary>
        private int iselectBillType;
        public override void Initialize()
        {
            base.Initialize();
        }

        public BillConfigAction(BillConfigForm form)
            : base(form)
        { }

        public BillConfigAction()
        { }

        protected override BillConfigForm CreateForm()
        {
            return GamlReader.LoadForm<BillConfigForm>("BillCodeSet/BillConfig.gaml");
        }

        /// <summary>
        /// Routes a grid action to the toggle for the focused column: the display cell flips
        /// display, the remember cell flips remember, and any other column does nothing.
        /// </summary>
        internal void ModifySelectedStatus(object sender, EventArgs e)
        {
            switch ((String)Form.grid.FocusedColumn.DataField)
            {
                case "strDisplay":
                    ShowHidden(sender, e);
                    break;
                case "strRemember":
                    RememberColumn(sender, e);
                    break;
                default:
                    break;
            }
        }

        internal void ShowHidden(object sender, EventArgs e)
        {
            // Ignored unless the XS permission flag is set; the same flag enables bt_ShowHidden in
            // doChangeNode.
            if (!(bool)ServerContext["XS"])return;
            IHashObject param = Form.PageParams;
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null)
                return;
            // Rows marked fix have a locked display setting; DoCellRendering greys those cells
            // with the same test.
            if ((Boolean)rowdata["fix"])
            {
                MessageBox.Show("单据该列显示属性用户不能修改！");
                return;
            }
            // The server toggles the flag by orderid and vchtype, and the grid reloads with the
            // current page params once it answers, whatever the result.
            Service.ModifyStatus("display", (String)rowdata["orderid"].ToString(), (String)rowdata["vchtype"].ToString(), delegate(int result)
            {
                Form.grid.Pager.Refresh(param);
            });
        }
        internal void RememberColumn(object sender, EventArgs e)
        {
            // Gated by the JYSXXX permission flag, which also drives bt_Remember.
            if (!(bool)ServerContext["JYSXXX"]) return;
            IHashObject param = Form.PageParams;
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null)
                return;
            // Only columns 0, 29, 37 and 38, or any number from 39 up, may change their remember
            // flag: columnno 12 is refused while 40 passes. The surrounding commas stop 3 from
            // matching inside 37.
            if (",0,29,37,38,".Contains("," + rowdata["columnno"].ToString() + ",")==false && Convert.ToInt32(rowdata["columnno"]) < 39)
            {
                MessageBox.Show("单据该列记忆上行信息属性用户不能修改！");
                return;
            }
            Service.ModifyStatus("remember", (String)rowdata["orderid"].ToString(), (String)rowdata["vchtype"].ToString(), delegate(int result)
            {
                Form.grid.Pager.Refresh(param);
            });
        }

        internal void ModifyColName(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null)
                return;
            // Columns 9 and 10 keep their names; any other row opens the modify dialog in mode A,
            // keyed by orderid.
            if (rowdata["columnno"].ToString()=="9" || rowdata["columnno"].ToString()=="10")
            {
                MessageBox.Show("该列名不能修改！");
                return;
            }
            BillConfigModify("A", (String)rowdata["orderid"].ToString());
        }
 
        /// <summary>
        /// Opens the modify dialog in mode B for the selected tree node's id rather than for a grid
        /// row.
        /// </summary>
        internal void ModifyID(object sender, EventArgs e)
        {
            IHashObject rowdata = (IHashObject)Form.tree.SelectedNode.Data;
            if (rowdata == null)
                return;
            BillConfigModify("B", rowdata.GetValue<string>("id", ""));
        }
        
        /// <summary>
        /// Shows BillConfigModifyAction modally with the mode and key in its page params; only mode
        /// A, which edits grid rows, hooks a grid reload to the dialog's Ok.
        /// </summary>
        private void BillConfigModify(string acMode, string szTypeID)
        {

            PageAction action = new BillConfigModifyAction();
            action.PageParams["acMode"] = acMode;
            action.PageParams["szTypeID"] = szTypeID;

            action.ExecuteModal();

            if (acMode == "A")
            {
                Form form = action.Form;
                form.Ok += delegate
                {
                    this.Form.GetControl<DataGrid>("grid").Pager.Refresh();
                };
            }

        }



        /// <summary>
        /// Lets the user pick a custom field and adds it to the bill types under the selected node,
        /// using the vchtype and bill type that doChangeNode stored.
        /// </summary>
        internal void SelectCustField(object sender, EventArgs e)
        {
            string SelectId;
            string SelectName;
            int iBranchType = 0;
            int iBillType = iselectBillType;
            // Ids above 1000 are group nodes and are sent as vchtype 0, so "1003" becomes "0"
            // while "57" stays.
            string iVchtype = Convert.ToInt32(strvchtype)>1000?"0":strvchtype;
            BillConfigSelectCustFieldAction SelectCustField = new BillConfigSelectCustFieldAction();
            SelectCustField.ExecuteModal();
            SelectCustField.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // The picker reports its choice through two hidden fields; SelectId "0" or an
                // empty name means nothing was chosen.
                SelectId = ((EditControl)SelectCustField.Form.GetControl<HiddenField>("SelectId")).Value.ToString();
                SelectName = ((EditControl)SelectCustField.Form.GetControl<HiddenField>("SelectName")).Value.ToString();
                if (SelectId != "0" && SelectName != "")
	            {
	                // A bill type or vchtype of 0 spreads the change to every bill type under the
	                // node, so the user must confirm first; answer 0 is the first button.
	                if (iBillType==0 || iVchtype=="0" )
                    {
                        MessageBox.Ask("将对选中节点下所有单据类型增加选中的自定义列（自定义列数量已经达到上限的单据除外）,\n是否继续？"
                                , new string[] { "是", "否" }, delegate(int result)
                                {
                                    if (result == 0)
                                    {
                                        Service.AddCustField(iBranchType, iBillType, iVchtype, SelectId, delegate(int returnint)
                                        {
                                             // A non-positive return means the custom column limit
                                             // was reached (six, per the message), and the grid is
                                             // not refreshed.
                                             if (returnint > 0)
                                             {
                                                 Form.GetControl<DataGrid>("grid").Pager.Refresh();
                                             }
                                             else
                                             {
                                                 MessageBox.Show("系统支持最多添加6个自定义列，选中节点下所有单据类型的自定义列数量已经达到上限！");
                                             }
                                        });
                                    }
                                }
                              );
                    }
	                else
	                {
	   	                // A single bill type is updated without asking.
	   	                Service.AddCustField(iBranchType, iBillType, iVchtype, SelectId, delegate(int returnint)
                        {
                             if (returnint > 0)
                             {
                                 Form.GetControl<DataGrid>("grid").Pager.Refresh();
                             }
                             else
                             {
                                 MessageBox.Show("系统支持最多添加6个自定义列，已经达到上限！");
                             }
                        });
	                }
	            }
            };
        }
 

        /// <summary>
        /// Greys the cells the user may not change, using the rules that ShowHidden and
        /// RememberColumn enforce: display where fix is 1, and remember for column numbers other
        /// than 0, 29, 37 and 38 that are below 39.
        /// </summary>
        internal void DoCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            if (Convert.ToInt32((e.RowData as HashObject)["fix"]) == 1
            &&  e.Column.DataField=="strDisplay" ) e.BackColor = "#C2C2C2";

            if(",0,29,37,38,".Contains("," + (e.RowData as HashObject)["columnno"].ToString() + ",")==false 
            &&  Convert.ToInt32((e.RowData as HashObject)["columnno"]) < 39 
            &&  e.Column.DataField=="strRemember" ) e.BackColor = "#C2C2C2";

        
        }
        
        /// <summary>
        /// Runs on tree selection. Only leaf nodes enable the edit buttons and the display mode
        /// box, and each button is further limited by its permission flag. bt_SelectCustField is
        /// set only for leaves, so for a group node it keeps its earlier state.
        /// </summary>
        internal void doChangeNode(object sender, EventArgs e)
        {
            bool b = !(sender as TreeView).SelectedNode.HasChildren;
            Form.bt_ShowHidden.IsEnabled = b;
            Form.bt_Remember.IsEnabled = b;
            Form.bt_ModifyColName.IsEnabled = b;
            Form.bt_ModifyID.IsEnabled = b;
            if (b)
            {
                Form.bt_ShowHidden.IsEnabled =  (bool)ServerContext["XS"];
                Form.bt_Remember.IsEnabled = (bool)ServerContext["JYSXXX"];
                Form.bt_ModifyColName.IsEnabled = (bool)ServerContext["XGLM"];
                Form.bt_ModifyID.IsEnabled = (bool)ServerContext["XGDJBHQZ"];
                Form.bt_SelectCustField.IsEnabled = (bool)ServerContext["XZZDYL"];
            }
            Form.DefDisplayMode.IsEnabled = b;

            // The grid reloads for the node's id as vchtype, and the id is kept in strvchtype for
            // SelectCustField.
            IHashObject param = new HashObject();

            IHashObject rowdata = (IHashObject)(sender as TreeView).SelectedNode.Data;
            if (rowdata == null) return;

            String vchtype = rowdata.GetValue<string>("id", "");

            if (vchtype == null) return;
            param["vchtype"] = vchtype;
            strvchtype = vchtype;

            Form.grid.Pager.Refresh(param);

            if (b)
            {
                // A leaf takes its bill type from its parent, so parentid "1003" gives 3. The
                // server is then asked in mode S for the stored default display mode.
                iselectBillType = Convert.ToInt32(rowdata.GetValue<string>("parentid", "1000")) - 1000;
                Service.DisplayMode(vchtype, "S", "0", delegate(int DisplayMode)
                {
                    Form.DefDisplayMode.Value = DisplayMode.ToString();
                    // Vchtypes 57 and 150 are pinned to mode 0 and cannot be changed.
                    if (vchtype=="57" || vchtype=="150")
                    {
                        Form.DefDisplayMode.Value = "0";
                        Form.DefDisplayMode.IsEnabled = false;
                    }
                });
            }
            else
            {
                // A group node uses its own id, clamped at 0, so an id such as "0" gives 0,
                // meaning all types. The mode box shows 1 and stays disabled.
                iselectBillType = Convert.ToInt32(rowdata.GetValue<string>("id", "1000")) - 1000;
                iselectBillType = iselectBillType > 0 ? iselectBillType : 0;
                Form.DefDisplayMode.Value = "1";
            }
        }

        /// <summary>
        /// Expands only root nodes, so the first level of bill types is visible.
        /// </summary>
        internal void DoTreeNodeRendering(object sender, TreeNodeRenderingEventArgs e)
        {
            if (e.Node.ParentNode == null)
            {
                e.Node.IsExpanded = true;
            }
        }


        /// <summary>
        /// Saves the chosen default display mode in mode U for the selected node's id; any non-zero
        /// reply is reported as a failure.
        /// </summary>
        internal void doChageMode(object sender, EventArgs e)
        {
            IHashObject rowdata = (IHashObject)Form.tree.SelectedNode.Data;
            if (rowdata == null) return;
            String vchtype = rowdata.GetValue<string>("id", "");
            Service.DisplayMode(vchtype, "U", Form.DefDisplayMode.Value.ToString(), delegate(int DisplayMode)
            {
                if(DisplayMode !=0)
                {
                    MessageBox.Show("设置单据默认显示格式失败！");
                }
            });
        }
    }
}
