/*
 * Runs an account-type picker with a category tree on the left and a paged grid of types on the
 * right. In single mode the confirmed row goes into RetrunSelect. When the PageParams flag
 * isshowselect is set, rows are ticked instead; each tick cascades down to child rows and up to
 * parent rows, and then SaveChange copies the grid's selected flags into RetrunSelect. Because the
 * grid holds only the current page, RetrunSelect keeps choices across refreshes, and ShowCheck
 * reapplies them after each data bind. Rows are linked through typeid and parid, and an snum above
 * zero marks a parent.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

using Carpa;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
namespace CarpaClient.Base
{
    public class AcTypeSelectorAction : PageAction<AcTypeSelectorForm, AcTypeSelectorServiceProxy>
    {
        /// <summary>
        /// Result map from trimmed typeid to fullname. It is created in Initialize and kept across
        /// grid refreshes.
        /// </summary>
        public HashObject RetrunSelect;

        public AcTypeSelectorAction(AcTypeSelectorForm form)
            : base(form)
        {
        }

        public AcTypeSelectorAction()
        {
        }

        protected override AcTypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<AcTypeSelectorForm>("Base/AcTypeSelector.gaml");
        }

        public override void  Initialize()
        {
 	        base.Initialize();
            Form.grid.Focus();
            // Created only after the base initialization and focus, so anything that runs earlier
            // sees null; ShowCheck checks for that.
            RetrunSelect = new HashObject();
        }
        public void SubOk(object sender, EventArgs e)
        {
            // Only single-select mode adds the highlighted row here. In multi-select mode
            // SaveChange has already filled RetrunSelect, so DoOk is called on it as is.
            if (!PageParams.GetValue<bool>("isshowselect"))
            {
                IHashObject row = Form.grid.SelectedRowData;
                if (row == null)
                    return;
                // With isnodeselect set, a row with snum above zero is a parent and cannot be
                // chosen; an alert is shown and the form stays open.
                if(PageParams.GetValue<bool>("isnodeselect")&&row.GetValue<int>("snum")>0)
                {
                    UIUtils.CheckAlert(true, "父节点不可选!");
                    return;
                }
                RetrunSelect[row["typeid"].ToString().Trim()]=row["fullname"];
            }
            Form.DoOk();
        }
        public void doTreeViewChange(object sender, EventArgs e)
        {
            TreeNode node = Form.tree.SelectedNode;
            if (node == null)
                return;
            IHashObject TreeData = node.Data as IHashObject;
            IHashObject newData=new HashObject();
            // The selected node's typeid becomes the parent filter. Only parid, an empty query and
            // stypeid are sent, so other PageParams entries do not reach this refresh.
            newData["parid"]=TreeData["typeid"];
            newData["query"]=string.Empty;
            newData["stypeid"]=PageParams.GetValue<string>("stypeid",string.Empty);
            Form.grid.Pager.Refresh(newData, delegate()
            { 
            });
        }
        /// <summary>
        /// Toggles the highlighted row itself and is used by double-click in multi-select mode.
        /// Ticking a parent also ticks every row below it and every ancestor above it; afterwards
        /// RetrunSelect is synced.
        /// </summary>
        public void RowSelectChange()
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            string typeid = row["typeid"].ToString();
            string fullname = row["fullname"].ToString();
            string parid = row["parid"].ToString();
            int snum=row.GetValue<int>("snum");
            if (!row.GetValue<bool>("selected"))
            {
                //设置行选择
                row["selected"] = true;
                Form.grid.ModifyRowData(Form.grid.SelectedRowIndex, row,true);
                //如是父节点则同时选中子节点
                if(snum>0)
                {
                    
                    SelectModify(true,typeid);
                    
                }
                //同时选中各级父节点
                CheckParentSelect(parid, true);
                //以上步骤是解决右侧选中左侧未选中
            }
            else//如果已选
            {
                //设置为不选
                row["selected"] = false;
                Form.grid.ModifyRowData(Form.grid.SelectedRowIndex, row,true);
                //非根节点且其父节点无选中状态时取消父节点选中状态
                if (snum > 0)
                    SelectModify(false, typeid);//如是父节点则同时修改子节点
                // Unticking clears an ancestor only when none of its children is still ticked; see
                // CanselParent.
                CanselParent(parid);
            }
            //存储修改数据
            SaveChange();
        }
        //选中更改，用于解决点击右侧checkbox失去动画
        public void SelectChange(object sender,ColumnChangeEventArgs e)
        {

            // Unlike RowSelectChange, the checkbox has already written the new selected value, so
            // this only cascades that value to children and parents.
            IHashObject row = Form.grid.SelectedRowData;
            string typeid = row["typeid"].ToString();
            string fullname = row["fullname"].ToString();
            string parid = row["parid"].ToString();
            int snum=row.GetValue<int>("snum");
            if (row.GetValue<bool>("selected"))//如果已选
            {
                if(snum > 0)
                {
                    SelectModify(true,typeid);//如是父节点则同时修改子节点
                }
                //同时选中各级父节点
                CheckParentSelect(parid, true);
                //以上步骤是解决右侧选中左侧未选中
            }
            else//如果未选
            {
                if (snum > 0)
                    SelectModify(false, typeid);//如是父节点则同时修改子节点
                CanselParent(parid);
            }
            //存储修改数据
            SaveChange();
        }
        private void SaveChange()
        {
            XWGrid grid = Form.grid;
            // Walks the rows now in the grid: ticked rows are added or overwritten, and unticked
            // rows are removed. Entries for rows not currently loaded are left unchanged.
            for(int i=0;i<grid.RowCount;i++)
            {
                IHashObject row = grid.GetRowData(i);
                string sTypeID = row["typeid"].ToString().Trim();
                if (row.GetValue<bool>("selected"))//如果已选
                {
                    RetrunSelect[sTypeID] = row["fullname"];
                }
                else//如果未选
                {
                    if(RetrunSelect.ContainsKey(sTypeID))
                        RetrunSelect.Remove(sTypeID);
                }
            }
        }
        private void ShowCheck(){
            // Runs after each data bind. For each saved typeid, the first matching row on the
            // current page is ticked, so choices made under another query show again.
            if (RetrunSelect == null||RetrunSelect.Count==0)
                return;
            XWGrid grid = Form.grid;
            foreach (KeyValuePair<string, object> kv in RetrunSelect)
            {
                for (int i = 0; i < grid.RowCount; i++)
                {
                    IHashObject row = grid.GetRowData(i);
                    string curTypeID = row["typeid"].ToString().Trim();
                    if (curTypeID == kv.Key)
                    {
                        //设置行选择
                        row["selected"] = true;
                        grid.ModifyRowData(i, row, true);
                        break;
                    }
                }
                
            }
        }
        private void CanselParent(string Parid)
        {
            // An empty parent id or a five-character one ends the climb without clearing that
            // parent.
            if (Parid.Length == 5||Parid==string.Empty)//不是用大于判断 因为可能dataseries列表中是按照树形顺序排序
                return;
            bool flag = true;
            XWGrid grid=Form.grid;
            //判断同层级中是否需去除父节点
            for (int i = 0; i < grid.RowCount; i++)
            {
                IHashObject row = grid.GetRowData(i); 
                if (row["parid"].ToString() == Parid && row.GetValue<bool>("selected"))//同级如没有选中的父节点则取消
                {
                    flag = false;
                }
            }
            if (flag)
            {
                string ParentParentid = string.Empty;
                for (int i = 0; i < grid.RowCount; i++)
                {
                    IHashObject row = grid.GetRowData(i);
                    if (row["typeid"].ToString() == Parid)
                    {
                        //设置行选择
                        row["selected"] = false;
                        // If no row has typeid Parid, ParentParentid stays empty and the recursive
                        // call returns at once.
                        ParentParentid = row["parid"].ToString();
                        grid.ModifyRowData(i, row, true);
                        break;
                    }
                    if (i + 1 == grid.RowCount)//假若最后一条数据仍未循环出对应对象,则退出。(可能是与parid层级顺序和树形结构并不一致有所有误)
                    {
                        break;
                    }
                }
                //递归判断父节点的父节点
                CanselParent(ParentParentid);
            }
        }
        /// <summary>
        /// Sets select on every row whose parid is AtypeId, descending first into any child with
        /// snum above zero; each level rescans the whole grid.
        /// </summary>
        private void SelectModify(bool select, string AtypeId)
        {
            XWGrid grid = Form.grid;
            for (int i = 0; i < grid.RowCount; i++)
            {
                IHashObject row = grid.GetRowData(i);
                if (row["parid"].ToString() == AtypeId)
                {
                    if(row.GetValue<int>("snum")>0)
                        SelectModify(select, row["typeid"].ToString());
                    row["selected"] = select;
                    grid.ModifyRowData(i, row, true);
                }
            }
        }
        /// <summary>
        /// Ticks the row whose typeid is ParID, then that row's parent, and so on, stopping when no
        /// row matches. The callers shown here pass true.
        /// </summary>
        private void CheckParentSelect(string ParID,bool select)
        {

            XWGrid grid = Form.grid;
            for (int i = 0; i < grid.RowCount; i++)
            {
                IHashObject row = grid.GetRowData(i);
                string RowTypeID = row["typeid"].ToString();
                if (RowTypeID == ParID)
                {
                    row["selected"] = select;
                    grid.ModifyRowData(i, row, true);
                    CheckParentSelect(row["parid"].ToString(), select);
                    break;
                }
            }
        }
        public void QueryClick(object sender, EventArgs e)
        {
            IHashObject query = new HashObject();
            Galbenia.Windows.Controls.TreeView tree = Form.tree;
            //根据所选左侧树的节点设置查询
            if (tree.SelectedNode != null && Form.filter.Text == string.Empty)
            {
                string stypeid = string.Empty;
                // The node text picks a fixed category code, and any other text leaves the query
                // empty.
                switch (tree.SelectedNode.Text)
                {
                    case "资产":
                        stypeid = "00001";
                        break;
                    case "负债":
                        stypeid = "00002";
                        break;
                    case "权益":
                        stypeid = "00005";
                        break;
                    case "成本":
                        stypeid = "00004";
                        break;
                    case "损益":
                        stypeid = "00003";
                        break;
                    case "共同":
                        stypeid = "00006";
                        break;
                }
                // The query is written into PageParams itself, so the refresh callback removes it
                // to keep later refreshes from reusing it.
                PageParams["query"] = stypeid;
            }
            else
                PageParams["query"] = Form.filter.Text;
            Form.grid.Pager.Refresh(PageParams, delegate()
            {
                PageParams.Remove("query");
            });
        }
        //双击操作
        public void DoubleClick(object sender, EventArgs e)
        {
            // Double-click toggles a tick in multi-select mode and confirms the row otherwise.
            if(PageParams.GetValue<bool>("isshowselect"))
                RowSelectChange();
            else
                SubOk(sender, e);
        }
        //回车操作
        public void EnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // In multi-select mode, Enter with nothing ticked shows a prompt instead of closing.
            // Otherwise SubOk decides, and in single mode it returns without closing if no row is
            // highlighted.
            if (RetrunSelect.Count == 0 && PageParams.GetValue<bool>("isshowselect"))
            {
                Galbenia.Windows.Common.MessageBox.Show("请选择科目!");
            }
            else
                SubOk( sender, e);
        }
        //数据绑定后执行操作
        public void AfterDataBind(object sender, EventArgs e)
        {
            //检查并显示设置的值
            ShowCheck();
        }
    }
}
