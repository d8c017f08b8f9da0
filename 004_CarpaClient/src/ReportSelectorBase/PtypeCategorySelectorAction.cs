/*
 * Backs a type picker dialog whose grid shows types as a tree, with each row's typeid extending
 * its parent's typeid. With the "ismore" page parameter the dialog runs in multi-select mode:
 * checkbox handlers keep checked rows in sync and record checked typeids in a dictionary, and
 * confirming merges the selected rows into comma-joined typeid and fullname values. Otherwise
 * confirming returns the single selected row. Filtering reloads the grid through its pager and
 * clears the recorded selection. The expand handlers send TreeExpand commands to the pager.
 */
using System;
using System.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.ReportSelectorBase.Proxy;
using Carpa.Collections;
using Carpa.Silverlight.Framework;
using System.Collections.Generic;

using MessageBoxOK = System.Windows.MessageBoxResult;
namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 查询药品选择器
    /// </summary>
    public class PtypeCategorySelectorAction : PageAction<PtypeCategorySelectorForm, PtypeCategorySelectorServiceProxy>
    {
        /// <summary>
        /// Checked rows in multi-select mode, keyed by typeid with fullname as the value. It is
        /// emptied on every filter refresh, so checks made before a new filter are not carried
        /// over.
        /// </summary>
        private IDictionary<string, string> dic = new Dictionary<string, string>();
        /// <summary>
        /// Set when a grid cell edit begins and cleared after the "cannot choose a category"
        /// message. The message therefore shows only after an edit start, not for programmatic
        /// checkbox changes.
        /// </summary>
        private bool isHeaderCheckBox = false;

        public PtypeCategorySelectorAction(PtypeCategorySelectorForm form)
            : base(form)
        {
        }
        public PtypeCategorySelectorAction()
        {

        }

        #region {属性}
        private IHashObject iap;
        /// <summary>
        /// The result handed back on confirm: the picked row in single mode, or a row holding
        /// merged typeid and fullname strings in multi mode.
        /// </summary>
        public IHashObject RowData
        {
            get
            {
                return iap;
            }
        
            set
            {
                iap = value;
            }
        }
        #endregion

        #region {初始化}
        protected override PtypeCategorySelectorForm CreateForm()
        {            
            return GamlReader.LoadForm<PtypeCategorySelectorForm>("ReportSelectorBase/PtypeCategorySelector.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            
            //药品类型可以多选
            if (this.PageParams.GetValue<bool>("ismore"))
                this.Form.grid.FindColumn("selected").IsVisible = true;
            // A fresh object is needed here because doConfirm clears RowData before filling it.
            RowData = new HashObject();

        }
        #endregion

        #region {事件处理}
        internal void doConfirm(object sender, EventArgs e)
        {
            // Clearing first stops values from an earlier confirm from staying in the result.
            this.RowData.Clear();
            
            //药品类型多选
            if (this.PageParams.GetValue<bool>("ismore"))
            {
                CombineBaseInfo();
                this.Form.DoOk();

            }
            else//药品类型单选
            {
                //判断是否选择一条选择构成成分明细
                IHashObject wptype = this.Form.grid.SelectedRowData;

                // With no selected row the dialog stays open and RowData stays empty.
                if (wptype == null)
                    return;

                this.RowData = wptype;

                this.Form.DoOk();

            }
        }
        /// <summary>
        /// 药品类型多选时，组合选中的药品类型
        /// </summary>
        private void CombineBaseInfo()
        {
            // The check uses the recorded dictionary, but the merge below reads the grid's
            // SelectedItems.
            UIUtils.CheckError(dic.Keys.Count == 0, "请选择基本信息！");
          // Rows are merged in grid order, and a row is skipped when its typeid starts with the
          // last kept typeid. For rows "00001", "0000100001", "00002", the first sets both strings
          // to "00001". The second is skipped as a descendant. The third is appended, giving
          // typeid "00001,00002". A descendant is dropped only when it directly follows its
          // ancestor in the list.
          IList rows= this.Form.grid.SelectedItems;
          string newTypeid=string.Empty;
          string newFullname=string.Empty;
          string tmpTypeid=string.Empty;
          for(int i=0;i<rows.Count;i++)
          {
              IHashObject p = rows[i] as IHashObject;
              string curtypeid=p.GetValue<string>("typeid");
              // An empty tmpTypeid marks the first row. After that step curtypeid equals
              // tmpTypeid, so the check below does not append the row a second time.
              if(tmpTypeid=="")
              {
                  tmpTypeid=p.GetValue<string>("typeid");

                  newTypeid=tmpTypeid;
                  newFullname=p.GetValue<string>("fullname");
              }
              if (curtypeid!=tmpTypeid && !curtypeid.StartsWith(tmpTypeid))
              {
                  newTypeid += "," + curtypeid;
                  newFullname += "," + p.GetValue<string>("fullname");
                  tmpTypeid = curtypeid;
              }
          }

          this.RowData["typeid"] = newTypeid;
          this.RowData["fullname"] = newFullname;
        }

        internal void doFilter(object sender, EventArgs e)
        {
            dic.Clear();
            string filter = Convert.ToString(this.Form.filter.Value);
            IHashObject p = new HashObject();
            p["filter"] = filter;
            // A non-empty filter asks for an uncollapsed list without the expand tree and disables
            // both expand buttons. An empty filter brings back the collapsed tree and enables
            // them.
            if (!string.IsNullOrEmpty(filter))
            {
                p["isShowExpandTree"] = false;
                p["isCollapse"] = false;
                this.Form.btnExpandAll.IsEnabled = false;
                this.Form.btnExpandCurrent.IsEnabled = false;
            }
            else
            {
                p["isShowExpandTree"] = true;
                p["isCollapse"] = true;

                this.Form.btnExpandAll.IsEnabled = true;
                this.Form.btnExpandCurrent.IsEnabled = true;
            }
            this.Form.grid.Pager.Refresh(p);
        }
        /// <summary>
        /// 呈现数据时，将已选择的药品类型的checkbox选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doBindHistoryData(object sender, EventArgs e)
        {
            // With nothing recorded there are no checks to restore after a reload.
            if (dic.Keys.Count == 0)
                return;


            IList data = (sender as DataGrid).DataSource;
            string curTypeid;
            foreach (IHashObject row in data)
            {
                curTypeid = row.GetValue<string>("typeid");
                foreach (KeyValuePair<string, string> kvp in dic)
                {
                    // A prefix match also checks every loaded descendant of a recorded type, so a
                    // reloaded subtree shows as checked under its checked parent.
                    if (curTypeid.StartsWith(kvp.Key))
                        row["selected"] = true;
                }
            }
        }
        #endregion
        /// <summary>
        /// 勾选修改状态时，设置是否级联修改子类的状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            IHashObject curRow = (IHashObject)e.RowData;
            string curTypeid = curRow.GetValue<string>("typeid");
            // When a row is checked, a row with children is rejected unless "isselectfather"
            // allows it: its checkbox is reset and the row redrawn. Otherwise the row is recorded
            // and its descendants are checked too. When a row is unchecked, CancelSon clears
            // related rows before the row's own key is removed.
            if (curRow.GetValue<bool>("selected"))
            {
                bool isfather = CheckSelectFather(curRow);

                int rowIndex = e.RowIndex;

                if (isfather)
                {
                    curRow["selected"] = false;
                    this.Form.grid.ModifyRowData(rowIndex, curRow, true);

                    if (isHeaderCheckBox)
                    {
                        MessageBox.Show("不能选择大类！");
                        isHeaderCheckBox = false;
                    }
                }
                else
                {
                    if (!dic.ContainsKey(curTypeid))
                        dic.Add(curTypeid, curRow.GetValue<string>("fullname"));

                    SelectFather(curRow, true);
                }

            }
            else
            {
                CancelSon(curRow);

                dic.Remove(curTypeid);
            }
        }
        /// <summary>
        /// 判断是否能选择父类
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool CheckSelectFather(IHashObject data)
        {
            // A row counts as a category when its sonnum is above zero. The default of 0 means a
            // row without sonnum is never treated as one.
            return data.GetValue<int>("sonnum", 0) > 0 && !this.PageParams.GetValue<bool>("isselectfather", false);
        }
        /// <summary>
        /// 选择父类
        /// </summary>
        /// <param name="data"></param>
        private void SelectFather(IHashObject data,bool ifcheck)
        {
            if (data.GetValue<int>("sonnum", 0) > 0)
                {
                    string curTypeid = data.GetValue<string>("typeid");

                    // The walk starts at the grid's selected row, not at the row passed in, and
                    // stops at the first row whose typeid does not start with curTypeid. Only the
                    // contiguous block of descendants that follows in tree order is updated.
                    for (int i = this.Form.grid.SelectedRowIndex; i < this.Form.grid.RecordCount; i++)
                    {
                        IHashObject r = this.Form.grid.GetRowData(i);
                        string typeid = r.GetValue<string>("typeid");
                        if (typeid.StartsWith(curTypeid))
                        {
                            r["selected"] = ifcheck;
                            this.Form.grid.ModifyRowData(i, r, true);
                        }
                        else
                            break;
                    
                    }
                }
            
        }
            /// <summary>
        /// 取消勾选父类时，取消该父类的所有子类的状态
        /// </summary>
        /// <param name="data"></param>
        private void CancelSon(IHashObject data)
        {
           string curTypeid = data.GetValue<string>("typeid");
           string tmpTypeid = curTypeid;
           // Each tree level appears to add five characters to typeid. Stripping them gives the
           // parent prefix: "0000100002" becomes "00001". A typeid of five characters or fewer
           // keeps itself as the prefix.
           if (curTypeid.Length > 5)
                tmpTypeid = curTypeid.Substring(0, curTypeid.Length - 5);
           // The scan walks backwards from the last row and relies on the list being in tree
           // order; rows that match no branch below are skipped.
           for (int i = this.Form.grid.RowCount - 1; i >= 0; i--)
           { 
                IHashObject p=this.Form.grid.GetRowData(i);
                string chkTypeid = p.GetValue<string>("typeid");
                //判断该记录是否当前typeid的父类
                if (curTypeid.StartsWith(chkTypeid))
                {
                    p["selected"] = false;
                    this.Form.grid.ModifyRowData(i, p, true);
                    if (dic.ContainsKey(chkTypeid))
                        dic.Remove(chkTypeid);
                }
                //已选择最近代Typeid的父类
                else if (chkTypeid.StartsWith(tmpTypeid) && chkTypeid.Length == curTypeid.Length)
                {
                    if (p.GetValue<bool>("selected") && !dic.ContainsKey(chkTypeid))
                        dic.Add(chkTypeid, p.GetValue<string>("fullname"));
                    else
                        break;//记录有效数据已与记录一致
                }
                //父类的其他子类
                else if (chkTypeid.StartsWith(curTypeid) && chkTypeid.Length > curTypeid.Length)
                {
                    // The selected state is read before the row is cleared, because it decides
                    // whether the key is removed or whether the scan stops.
                    bool wasSelected = p.GetValue<bool>("selected");
                    p["selected"] = false;
                    this.Form.grid.ModifyRowData(i, p, true);
                    if (wasSelected || dic.ContainsKey(chkTypeid))
                        dic.Remove(chkTypeid);
                    else
                        break;//记录有效数据已与记录一致
                }
                else
                    continue;//与当前typeid无关的记录，跳过
           }
        }
        /// <summary>
        /// 取消勾选复选框，则将该父类的所有子类从已选择的集合中移除
        /// </summary>
        /// <param name="row"></param>
        private void ReMoveSon(IHashObject row)
        {
            // Only rows with children can have descendant keys to drop.
            if (row.GetValue<int>("sonnum", 0) == 0)
                return;//不是父类

            string typeid = row.GetValue<string>("typeid");
            int len = typeid.Length;

            ICollection ks = (this.dic.Keys as ICollection);
            
            // Matching keys are gathered first and removed afterwards, because removing from the
            // dictionary while iterating its keys would throw.
            ArrayList removeKeyList = new ArrayList();
            string kp;

            foreach (object k in ks)
            {
                kp = (string)k;
                // A key is dropped when it is longer than typeid and starts with it. For typeid
                // "00001", key "0000100003" is removed, while "00001" itself and "00002" are kept.
                if (kp.Length > len && typeid == kp.Substring(0, len))
                    removeKeyList.Add(kp);//取消子类特殊的选择
            }
            foreach (object k in removeKeyList)
            {
                kp = (string)k;
                this.dic.Remove(kp);
            }
        }
        internal void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            isHeaderCheckBox = true;
        }
        #region {处理展开树菜单}

        internal void doOpenCur(object sender, EventArgs e)
        {
            IHashObject treeToolData = new HashObject();

            IHashObject curdata = this.Form.grid.SelectedRowData;
            // Nothing is expanded when no row is selected, the row has no children, or its
            // isexpand flag is already set.
            if (curdata == null)
                return;
            if (curdata.GetValue<int>("sonnum") == 0)
                return;

            if (curdata.GetValue<bool>("isexpand"))
                return;

            int rowlevel = curdata.GetValue<int>("rowlevel");
            object curtypeid = curdata["typeid"];

            // The pager receives a TreeExpand command describing which typeid to open and at what
            // level. This request has no expandall flag, unlike doOpenAll.
            treeToolData["selectfildvalue"] = curtypeid.ToString();
            treeToolData["isExpand"] = true;
            treeToolData["ExpandDataField"] = "typeid";
            treeToolData["level"] = rowlevel;

            IHashObject RefreshState = new HashObject();
            RefreshState["Command"] = "TreeExpand";
            RefreshState["Data"] = treeToolData;
            this.Form.grid.Pager.RefreshState(RefreshState);
        }
        internal void doOpenAll(object sender, EventArgs e)
        {
            IHashObject treeToolData = new HashObject();

            // Unlike doOpenCur, no sonnum or isexpand check is made here. The request goes out for
            // any selected row, with expandall set.
            IHashObject curdata = this.Form.grid.SelectedRowData;
            if (curdata == null)
                return;

            int rowlevel = curdata.GetValue<int>("rowlevel");
            object curtypeid = curdata["typeid"];

            treeToolData["selectfildvalue"] = curtypeid.ToString();
            treeToolData["isExpand"] = true;
            treeToolData["ExpandDataField"] = "typeid";
            treeToolData["level"] = rowlevel;
            treeToolData["expandall"] = true;

            IHashObject RefreshState = new HashObject();
            RefreshState["Command"] = "TreeExpand";
            RefreshState["Data"] = treeToolData;
            this.Form.grid.Pager.RefreshState(RefreshState);
        }

        /// <summary>
        /// Enter behaves like a double-click on the selected row.
        /// </summary>
        internal void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            doRowDbClick(sender, e);
        }
        internal void doRowDbClick(object sender, EventArgs e)
        {
            // In multi-select mode double-click and Enter do nothing, so confirming goes through
            // doConfirm.
            if (this.PageParams.GetValue<bool>("ismore"))
                return;

            IHashObject curdata = this.Form.grid.SelectedRowData;

            if (curdata == null)
                return;
            // A leaf row or an already expanded row confirms the dialog. A collapsed row with
            // children is expanded instead, so reaching a leaf can take several double-clicks.
            if (curdata.GetValue<int>("sonnum") == 0 || curdata.GetValue<bool>("isexpand"))
                doConfirm(sender, e);
            else
                doOpenCur(sender, e);
        }

        #endregion

        internal void doGridRowSelectChanged(object sender, EventArgs e)
        {
            if( this.Form.grid.SelectedRowData == null)
                return;

            // Expand-current is enabled only for rows with children, which matches the sonnum
            // check in doOpenCur.
            if (this.Form.grid.SelectedRowData.GetValue<int>("sonnum") > 0)
                this.Form.btnExpandCurrent.IsEnabled = true;
            else
                this.Form.btnExpandCurrent.IsEnabled = false;

        }
    }
}
