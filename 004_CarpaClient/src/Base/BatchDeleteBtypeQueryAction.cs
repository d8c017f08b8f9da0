/*
 * Dialog for picking one or more customer entries from a layered tree grid, to be deleted
 * together. Selections build up in dic, keyed by typeid with fullname values, across layer changes
 * and grid reloads; doFilter clears it. Checking a leaf adds it. Checking a parent removes
 * descendants that were already picked, by typeid prefix, then adds every entry the service
 * returns for that parent. Confirm or Enter joins dic into RowData and closes the form with Ok.
 * The layer buttons are shown only when no filter is set, and moving into a checked parent is
 * refused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class BatchDeleteBtypeQueryAction : PageAction<BatchDeleteBtypeQueryForm, BatchDeleteBtypeQueryServiceProxy>
    {
        /// <summary>
        /// Set by CombineBaseInfo: "typeid" holds the keys joined with "," and "fullname" holds the
        /// names joined with ";".
        /// </summary>
        public IHashObject RowData { get; set; }
        /// <summary>
        /// Maps each selected typeid to its fullname; only doFilter clears it.
        /// </summary>
        private IDictionary<string, string> dic = new Dictionary<string, string>();
        public override void Initialize()
        {
            base.Initialize();
            base.Form.btnPre.IsVisible = true;
            base.Form.btnNext.IsVisible = true;
            RowData = new HashObject();
        }
        //初始加载时设置树形表格第一列的对应basetypeid
        internal void doFormLoading(object sender, EventArgs e)
        {
            var column = (XWBaseInfoColumn)(base.Form.grid.Columns["typeid"]);
            // The first column's base type is set before the grid loads.
            column.TypeName = CarpaClient.ReportSelectorBase.RsUtilsClient.GetXwBaseTypeName("vb");
        }
        internal void doFormLoaded(object sender, EventArgs e)
        {
            // The layer buttons show only with an empty code, name and area and isStop index 0.
            if ((base.Form.edUserCode.Value.ToString() == "") && (base.Form.edFullName.Value.ToString() == "") && (base.Form.atypeid.Value.ToString() == "") && (base.Form.isStop.SelectedIndex == 0))
                _SetBtnIsVisible(true);
            else
                _SetBtnIsVisible(false);
        }
        internal void doFilter(object sender, EventArgs e)
        {
            dic.Clear();//每次重新筛选，值清空
            IHashObject filters = new HashObject();
            string usercode = base.Form.edUserCode.Value.ToString();
            string fullname = base.Form.edFullName.Value.ToString();
            string atypeid = base.Form.atypeid.Value.ToString();
            int isstop = base.Form.isStop.SelectedIndex;

            bool flag = false;
            // Same rule as in doFormLoaded; for example, typing a code "A" hides the layer
            // buttons.
            if (usercode == "" && fullname == "" && atypeid == "" && isstop == 0)
            {
                flag = true;
            }
            filters["usercode"] = usercode;
            filters["fullname"] = fullname;
            // The area selector's value is sent under the key "areatypeid".
            filters["areatypeid"] = atypeid;
            filters["isstop"] = isstop;
            _SetBtnIsVisible(flag);
            base.Form.grid.Pager.Refresh(filters);
        }
        /// <summary>
        /// 双击行的操作，一如子节点则进入一级
        /// </summary>
        internal void doRowDbClick(object sender, EventArgs e)
        {
            var row =(base.Form.grid.SelectedRowData);
            if (row == null) return;            
            // Only rows with children (sonnum > 0) move down a level, by clicking btnNext.
            if (row.GetValue<int>("sonnum", 0) > 0)
            {
                base.Form.btnNext.DoClick();
            }
        }
        internal void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.doConfirm(sender,e);
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            CombineBaseInfo();
            base.Form.DoOk();
        }
        private void CombineBaseInfo()
        {
            // At least one entry must be picked; for example, keys "0001" and "0002" give typeid
            // "0001,0002".
            UIUtils.CheckError(dic.Keys.Count == 0, "请选择基本信息！");
            RowData["typeid"] = string.Join(",", dic.Keys);            
            RowData["fullname"] = string.Join(";", dic.Values);
        }
        internal void DoLayerChanging(object sender, XWGridLayerChangingEventArgs e)
        {
            if (e.IsNext)
            {
                var row = (base.Form.grid.SelectedRowData);
                // A checked parent already had its children added to dic, so moving into it is
                // refused.
                if (row == null || row.GetValue<int>("sonnum") == 0) return;
                if (!row.GetValue<bool>("selected"))
                {
                    e.Cancel = false;
                }
                else
                {
                    UIUtils.CheckError(true, "父节点已经被选中，不能进入！");//返回错误提示
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// 绑定历史数据
        /// </summary>
        internal void doBindHistoryData(object sender, EventArgs e)
        {
            if (dic.Keys.Count == 0) return;
            // Reloaded rows whose typeid is in dic are checked again, so picks survive layer
            // changes and paging.
            IList records = (sender as DataGrid).DataSource;
            foreach (IHashObject row in records)
            {
                if (dic.ContainsKey(row.GetValue<string>("typeid")))
                {
                    row["selected"] = true;
                }
            }
        }
        /// <summary>
        /// 选中复选框事件
        /// </summary>
        internal void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = (IHashObject)e.RowData;
            string selectTypeid = row.GetValue<string>("typeid");

            if (row.GetValue<bool>("selected"))
            {
                int rowindex = e.RowIndex;
                // A leaf (sonnum "0") is stored directly.
                if (row["sonnum"].ToString() == "0")
                {
                    dic.Add(selectTypeid, row.GetValue<string>("fullname"));
                }
                else
                {
                    // Descendants are dropped first; the service callback then adds the parent's
                    // full child set when its result arrives.
                    ReMoveSon(row);//移除已选中的子节点
                    //选中有子节点的行时，判断已选中的项目是否有此父节点的子节点，有则清空，并将现所有的子节点加入选中的字典中
                    this.Service.GetTypeidAll(selectTypeid, result =>
                    {
                        if ((result == null) || (result.Count == 0)) return;
                        foreach (IHashObject row1 in result)
                        {
                            dic.Add(row1["typeid"].ToString(), row1["fullname"].ToString());
                        }
                    });

                }
            }
            else
            {
                // Unchecking a leaf removes only that leaf; unchecking a parent removes every
                // entry the service returns for it.
                if (row["sonnum"].ToString() == "0")
                {
                    dic.Remove(selectTypeid);
                }
                else
                {
                    //取父节点的所有子节点进行移除操作
                    this.Service.GetTypeidAll(selectTypeid, result =>
                    {
                        if ((result == null) || (result.Count == 0)) return;
                        foreach (IHashObject row1 in result)
                        {
                            dic.Remove(row1["typeid"].ToString());
                        }
                    });
                }
            }
        }
        private void ReMoveSon(IHashObject row)
        {
            if (row.GetValue<int>("sonnum", 0) == 0) return;
            string oldtypeid = row.GetValue<string>("typeid");
            // Prefix match: for parent "00001" (length 5), "0000100002" is removed, but "00001"
            // itself and "00002..." stay.
            int length = oldtypeid.Length;
            ICollection objectShortDate = dic.Keys as ICollection;
            // Keys are gathered first and removed afterward, because a dictionary cannot change
            // while it is being enumerated.
            var tobeRemove = new System.Collections.ArrayList();
            foreach (object keyObj in objectShortDate)
            {
                string key = (string)keyObj;
                if ((key.Length > length) && (oldtypeid == key.Substring(0, length))) tobeRemove.Add(key);
            }
            foreach (object removeKeyObj in tobeRemove)
            {
                string removeKey = (string)removeKeyObj;
                dic.Remove(removeKey);
            }
        }
        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows with deleted equal to 1 are drawn in blue text.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1) e.TextColor = "#0850f5";
        }
        protected override BatchDeleteBtypeQueryForm CreateForm()
        {
            return GamlReader.LoadForm<BatchDeleteBtypeQueryForm>("Base/BatchDeleteBtypeQuery.gaml");
        }
        private void _SetBtnIsVisible(bool flag)
        {
            base.Form.hpNext.IsVisible = flag;
            base.Form.hpNext.IsVisible = flag;
            base.Form.btnPre.IsVisible = flag;
            base.Form.btnNext.IsVisible = flag;
        }
        #region common
        public BatchDeleteBtypeQueryAction(BatchDeleteBtypeQueryForm form)
            : base(form)
        {
        }

        public BatchDeleteBtypeQueryAction()
        {
        }
        #endregion
    }
}
