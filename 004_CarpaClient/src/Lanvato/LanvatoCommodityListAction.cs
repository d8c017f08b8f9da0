/*
 * Runs the tree-shaped product brand list. Each row carries a typeid, a child count "sonnum", an
 * "isexpand" flag and a "rowlevel", and a node is expanded by sending a "TreeExpand" state through
 * the grid's pager. Add, modify and view each open LanvatoCommodityEditAction modally with an
 * "optype" of "a", "m" or "v", and the grid is refreshed when that form closes. The view, new,
 * modify and delete buttons are shown only with their permission flags. The add, modify, view,
 * delete and import handlers check the matching flag again through UIUtils.CheckError. Deleting
 * asks for confirmation, and a node with children needs a second confirmation before the
 * parent-deletion service is called.
 */
using System;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Base;
using System.IO;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Plug;
using CarpaServer.Lanvato.Proxy;
using CarpaServer.Base.Proxy;
using CarpaClient.ImportOCX;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using MessageBox = Galbenia.Windows.Common.MessageBox;


namespace CarpaClient.Lanvato
{
    /// <summary>
    /// 商品品牌资料
    /// </summary>
    public class LanvatoCommodityListAction : ReportBasePager<LanvatoCommodityListForm, LanvatoCommodityListServiceProxy>
    {
        #region 公共属性
        private IHashObject _RowData;
        public IHashObject RowData { get { return _RowData; } set { _RowData = value; } }
        /// <summary>
        /// 用于保存  此商品的所有父类信息（此处的主键应为 typeid）
        /// </summary>
        IDictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
        #endregion

        public LanvatoCommodityListAction(LanvatoCommodityListForm form)
            : base(form)
        {
        }

        public LanvatoCommodityListAction()
        {
        }

        protected override LanvatoCommodityListForm CreateForm()
        {
            return GamlReader.LoadForm<LanvatoCommodityListForm>("Lanvato/LanvatoCommodityList.gaml");
        }

        #region 场景事件方法
        public override void Initialize()
        {
            base.Initialize();
            RowData = new HashObject();

            // The handlers repeat these permission checks, so the checks still apply when a
            // handler is reached by double-click or Enter instead of a visible button.
            this.Form.btnView.IsVisible = Limit.LIMIT_BASE_LANVATOCOMMODITY;
            this.Form.btnNew.IsVisible = Limit.LIMIT_BASE_LANVATOCOMMODITY_NEW;
            this.Form.btnModify.IsVisible = Limit.LIMIT_BASE_LANVATOCOMMODITY_MOD;
            this.Form.btnDel.IsVisible = Limit.LIMIT_BASE_LANVATOCOMMODITY_DEL;
        }
        /// <summary>
        /// 报表基类导出权限控制
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_BASE_LANVATOCOMMODITY_EXPORT;
        }
        /// <summary>
        /// 报表基类打印权限控制
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_BASE_LANVATOCOMMODITY_PRINT;
        }
        #endregion

        #region 界面交互
        /// <summary>
        /// 回车键相应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doEnterPress(object sender, System.EventArgs e)
        {
            doRowDbClick(sender, e);
        }
        /// <summary>
        /// 双击界面事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doRowDbClick(object sender, EventArgs e)
        {

            // Enter routes here; when the page was opened with "ismore" set, the key does nothing.
            if (PageParams.GetValue<bool>("ismore")) { return; }
            IHashObject data = ((DataGrid)Form.grid).SelectedRowData;
            if (data == null) { }
        }

        /// <summary>
        /// 提供服务端处理数据\绑定后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doBindHistoryData(object sender, System.EventArgs e)
        {
            // dic holds typeids to be shown as ticked; when it has no entries, the freshly bound
            // rows are left untouched.
            if (dic.Keys.Count == 0) { return; }
            IList list = (sender as DataGrid).DataSource ;
            string spaceNum;//子节点前的空格数
            //保存节点信息
            foreach (IHashObject o in list)
            {
                // Despite its name, spaceNum ends up as the typeid minus its last five characters,
                // which is then looked up as the parent's typeid: "0000100002" becomes "00001". A
                // row is ticked when its own typeid or that parent id is in dic, and rows that
                // match neither keep their current "selected" value.
                spaceNum = o.GetValue<string>("typeid");
                //根据空格数判断当前等级
                spaceNum = spaceNum.Substring(0, spaceNum.Length - 5);
               //判断当前行是否需要打勾
                if (dic.ContainsKey(o.GetValue<string>("typeid")))
                {
                    o["selected"] = true;
                }
                    //如果没有勾上，那么判断父节点是否被勾上
                else if (dic.ContainsKey(spaceNum))
                {
                    o["selected"] = true;
                }
            }
           
        }

        internal void doRowDoubleClick(object sender, System.EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) { return; }
 
            // A leaf row (sonnum 0) or an already expanded row opens the edit form: modify when
            // that is allowed, otherwise view. With neither permission nothing happens. A
            // collapsed parent row is expanded one level instead.
            if (data.GetValue<int>("sonnum") == 0 || data.GetValue<bool>("isexpand"))
            {
                if (Limit.LIMIT_BASE_LANVATOCOMMODITY_MOD)
                    doModify(sender, e);
                else if(Limit.LIMIT_BASE_LANVATOCOMMODITY)
                    doView(sender, e);
            }
            else
            {
                doOpenCurLeveal(sender, e);
            }
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            bool ifmodify = Limit.LIMIT_BASE_LANVATOCOMMODITY_MOD;
            SetTipBaseTraveler setTipBase = new SetTipBaseTraveler(ifmodify);
            setTipBase.SetTipBase(sender, e);
        }

        /// <summary>
        /// 选择行改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doGridRowSelectChanged(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null) return;
            // The expand-current-level button is enabled only for rows that have children; with no
            // selection its state is left as it was.
            if (Form.grid.SelectedRowData.GetValue<int>("sonnum") > 0)
                Form.btnshowCurrent.IsEnabled = true;
            else
                Form.btnshowCurrent.IsEnabled = false;
        }
        /// <summary>
        /// 展开当前层级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doOpenCurLeveal(object sender, EventArgs e)
        {
            IHashObject data = new HashObject();
            IHashObject selectrow = Form.grid.SelectedRowData;
            if (selectrow == null) { return; }
            // Leaves and already expanded rows are ignored, so repeated clicks send no duplicate
            // expand requests.
            if (selectrow.GetValue<int>("sonnum") == 0) { return; }
            if (selectrow.GetValue<bool>("isexpand")) { return; }
            int level = selectrow.GetValue<int>("rowlevel");
            object dataField = selectrow["typeid"];

            // The request identifies the row by its typeid value and its "rowlevel". The pager
            // receives it as the "Data" of a "TreeExpand" command, so the grid is refreshed
            // through the pager state.
            data["selectfildvalue"] = dataField.ToString();
            data["isExpand"] = true;
            data["ExpandDataField"] = "typeid";
            data["level"] = level;

            IHashObject state = new HashObject();
            state["Command"] = "TreeExpand";
            state["Data"] = data;
            Form.grid.Pager.RefreshState(state);
        }
        /// <summary>
        /// 添加商品品牌
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doAddNew(object sender, System.EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_BASE_LANVATOCOMMODITY_NEW,"您没有添加商品品牌权限！");
            IHashObject selectedrow = Form.grid.SelectedRowData;
            PageAction f = ObjFty.New<LanvatoCommodityEditAction>();
            f.PageParams["optype"] = "a";
            // The selected row's usercode is passed to the edit form as its "usercode" parameter;
            // with no selection an empty string is passed.
            f.PageParams["usercode"] = selectedrow == null ? "" : selectedrow.GetValue<string>("usercode");
            f.ExecuteModal();
            f.Form.Closed += delegate
            {
                // The query parameters are cloned before the refresh so the pager reloads the same
                // query at the current page position from its own copy.
                IHashObject hashobject = Form.grid.Pager.QueryParams.Clone();//在当前页位置刷新查询的数据 
                Form.grid.Pager.Refresh(hashobject);
            };
        }
        /// <summary>
        /// 修改商品品牌
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doModify(object sender, EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_BASE_LANVATOCOMMODITY_MOD, "您没有修改商品品牌权限！");
            IHashObject data = ((DataGrid)Form.grid).SelectedRowData;
            if (data == null) { return; }
            int oldSelectedIndex = ((DataGrid)Form.grid).SelectedRowIndex;
            PageAction f = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(LanvatoCommodityEditAction));
            f.PageParams["optype"] = "m";
            // The edit form receives every field of the selected row as page parameters, alongside
            // optype "m".
            data.CopyTo(f.PageParams);
            f.ExecuteModal();
            f.Form.Closed +=delegate
            {
                // After modify or view, the page is reloaded with this list's own page parameters,
                // whereas add reloads with a clone of the pager's query parameters.
                this.Form.grid.Pager.RefreshPage(this.PageParams);
            };
        }

        /// <summary>
        /// 展开所有层级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doOpenAllLeveal(object sender, EventArgs e)
        {
            IHashObject data = new HashObject();
            IHashObject selectrow = Form.grid.SelectedRowData;
            if (selectrow == null) { return; }
            int level = selectrow.GetValue<int>("rowlevel");
            object dataField = selectrow["typeid"];

            data["selectfildvalue"] = dataField.ToString();
            data["isExpand"] = true;
            data["ExpandDataField"] = "typeid";
            data["level"] = level;

            // Unlike expanding one level, this path does not check the child count or the
            // expansion state; expandall asks for every level under the row to be opened.
            data["expandall"] = true;

            IHashObject state = new HashObject();
            state["Command"] = "TreeExpand";
            state["Data"] = data;
            Form.grid.Pager.RefreshState(state);
        }
        /// <summary>
        /// 查看商品品牌
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doView(object sender, System.EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_BASE_LANVATOCOMMODITY, "您没有查看商品权限！");
            IHashObject data = ((DataGrid)Form.grid).SelectedRowData;
            if (data == null) { return; }
            int oldSelectedIndex = ((DataGrid)Form.grid).SelectedRowIndex;
            PageAction f = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(LanvatoCommodityEditAction));
            // Same flow as modify, except with optype "v".
            f.PageParams["optype"] = "v";
            data.CopyTo(f.PageParams);
            f.ExecuteModal();
            f.Form.Closed += delegate
            {
                this.Form.grid.Pager.RefreshPage(this.PageParams);
            };
        }
        /// <summary>
        /// 删除商品品牌
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doDel(object sender, System.EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_BASE_LANVATOCOMMODITY_DEL, "您没有删除商品品牌权限！");
            IHashObject data = ((DataGrid)Form.grid).SelectedRowData;
            if (data == null) { return; }            
            // Rows whose "issys" is "1" are system defaults and cannot be deleted; a missing issys
            // counts as "0".
            UIUtils.CheckError(data.GetValue<string>("issys","0") == "1", "系统默认数据，不能删除！");

            string Postalerro = "";
            Postalerro = "删除当前品牌后，此品牌其他所引用的地方也会一起删除，确定要删除该品牌资料吗？"; 

            MessageBox.ConfirmOk(Postalerro, () =>
            {
                // A row with children needs a second confirmation and is removed through
                // doDelParid; the message says every child node is deleted too. A leaf goes
                // through doDel. In both cases the grid is refreshed only after the success
                // message is dismissed.
                if (data.GetValue<int>("sonnum") != 0)
                {
                    string Postalerr = "";
                    Postalerr = "父节点品牌被删除时，该父节点下所有子节点均会被删除，是否继续？";
                    MessageBox.ConfirmOk(Postalerr, delegate
                    {


                        Service.doDelParid(data, () =>
                        {
                            MessageBox.Show("商品品牌删除成功！", delegate { this.Form.grid.Pager.Refresh(); });
                        });


                    });
                }
                else
                {
                    Service.doDel(data, () =>
                    {
                        MessageBox.Show("商品品牌删除成功！", delegate { this.Form.grid.Pager.Refresh(); }); 
                    });
                }
            });
        }
        /// <summary>
        /// 导入按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doImport(object sender, System.EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_BASE_LANVATOCOMMODITY_IMPORT, "您没有商品品牌导入权限！");
            // Sends the named import template configuration to ImportUtils, then refreshes the
            // grid.
            ImportUtils.SendConfigData("商品品牌导入模板.xml", null);
            this.Form.grid.Pager.Refresh();

        }
        #endregion
    }
}
