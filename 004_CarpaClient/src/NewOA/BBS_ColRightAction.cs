/*
 * Edits per-user read, write and other rights for a forum column in a grid that ends with a "全选"
 * summary row. Users can narrow the grid to an employee or a department through modal pickers that
 * reload the pager. Checkbox clicks keep the summary row and the other rows in step. doSelectOK
 * sends the whole grid to BBSPower. Other buttons open the template list or the personal-rights
 * page, passing along the current page parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient;
using CarpaClient.Plug;

using CarpaServer.NewOA.Proxy;
using CarpaServer.NewOA;

namespace CarpaClient.NewOA {
    public class BBS_ColRightAction : PageAction<BBS_ColRightForm,BBS_ColRightServiceProxy> {
        ///
        /// 窗口初始化
        /// 
        public override void Initialize() {
            base.Initialize();

           
        }
        #region "业务层接口方法调用事件响应处理"
        #endregion


        /// 
        /// 选择员工
        /// 
        public void doSearchEm(object sender, EventArgs e) {
            FilterRangeAction action = ObjectFactory.Create<FilterRangeAction>(typeof(FilterRangeAction));
            action.ExecuteModal();
            // When the employee picker confirms, the grid reloads with its current query plus the
            // picked user, and the department filter is cleared.
            action.Form.Ok += (sender1, e2) => {
            IHashObject rowdata = action.ReturnRowData;
            // The pager's query is cloned, so the new filter does not change the saved query in
            // place.
            IHashObject objparam = Form.grid.Pager.QueryParams.Clone();
            objparam["userid"] = rowdata["userid"];
            objparam["username"] = rowdata["username"];
            objparam["deptypeid"] = "";
            Form.grid.Pager.Refresh(objparam);
            };
        }
        
        /// 
        /// 选择部门
        /// 
        public void doSearchDe(object sender, EventArgs e) {
            // The department picker gets the page's c, s and typeid values under the keys C, S and
            // ColTypeID.
            IHashObject pdata = Form.PageParams.Clone();
            BBS_SelectDepartmentAction action = ObjectFactory.Create<BBS_SelectDepartmentAction>(typeof(BBS_SelectDepartmentAction));
            action.PageParams["C"] = pdata["c"];
            action.PageParams["S"] = pdata["s"];
            action.PageParams["ColTypeID"] = pdata["typeid"];
            action.ExecuteModal();
            action.Form.Ok += (sender1, e2) => {
            IHashObject rowdata = action.ReturnRowData;
            // A department search clears the user filter. The grid is reloaded from the page
            // parameters, not from its current query.
            pdata["userid"] = "";
            pdata["username"] = "";
            pdata["deptypeid"] = rowdata["deptypeid"];
            Form.grid.Pager.Refresh(pdata);
            };
        }

        /// 
        /// 复选框点击
        /// 
        public void DoClick(object sender, EventArgs e) {

            IHashObject clickrow = (IHashObject)Form.grid.SelectedRowItem;

            // The grid's data source is locked while rows are read and changed.
            lock (Form.grid.DataSource) {
                IList _dataList = Form.grid.DataSource;
                CheckBoxColumn rowcol = sender as CheckBoxColumn;
                string rowcolcap = rowcol.Caption.Trim();
                string rowcolname = "";
                // The clicked column's trimmed caption chooses the row field to change. Each
                // permission column has its own caption.
                switch (rowcolcap) {
                    case "读":
                        rowcolname = "bread";
                        break;
                    case "写":
                        rowcolname = "bwrite";
                        break;
                    case "阅权":
                        rowcolname = "bviewright";
                        break;
                    case "删修":
                        rowcolname = "bdel";
                        break;
                    case "固定":
                        rowcolname = "bdocking";
                        break;
                    case "标题可见":
                        rowcolname = "btitle";
                        break;
                    case "设置观摩":
                        rowcolname = "bemulate";
                        break;
                    case "栏目可见":
                        rowcolname = "bcote";
                        break;
                }
                // A normal row was clicked, so the last row is set to the AND of that field over
                // all other rows. For example, if rows hold true, false and true, the last row
                // becomes false.
                if ((clickrow["usercode"].ToString().Trim() != "全选")) {
                    bool tmpbool = true;
                    for (int j = 0; j < _dataList.Count - 1; j++) {
                        tmpbool = tmpbool && Convert.ToBoolean(((IHashObject)_dataList[j])[rowcolname]);
                    }
                    ((IHashObject)_dataList[_dataList.Count - 1])[rowcolname] = tmpbool;
                    Form.grid.ModifyRowData(_dataList.Count - 1, _dataList[_dataList.Count - 1]);
                    return;

                }
                // The "全选" row was clicked, so its value is copied to every row except the last,
                // and each changed row is redrawn.
                for (int i = 0; i < _dataList.Count - 1; i++) {
                    ((IHashObject)_dataList[i])[rowcolname] = Convert.ToBoolean(clickrow[rowcolname]);
                    Form.grid.ModifyRowData(i, _dataList[i]);
                }
            }
        }

        /// 
        /// 保存
        /// 
        public void doSelectOK(object sender, EventArgs e) {
            IHashObject pdata = Form.PageParams.Clone();
            IList _dataList = Form.grid.DataSource;
            // All grid rows and the page parameters are sent, and the form closes only after the
            // success message is dismissed.
            Service.BBSPower(_dataList, pdata, result => {
                if (result)
                    MessageBox.Show("当前权限设置保存成功", () => {
                        Form.Close();
                    });
                else
                    MessageBox.Show("当前权限设置保存失败");
            }
            );
            
        }


        /// 
        /// 模板列表
        /// 
        public void doTemplateList(object sender, EventArgs e) {
            IHashObject pdata = Form.PageParams.Clone();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BBS_ColTemplateListAction));
            // The new page gets a copy of this page's parameters, so it opens on the same column
            // context.
            pdata.CopyTo(action.PageParams);

            action.ExecuteMDI();
        }



        /// 
        /// 个人栏目权限设置
        /// 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSinglePersonal(object sender, EventArgs e) {
            IHashObject pdata = Form.PageParams.Clone();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BBS_ColSinglePersonalAction));
            pdata.CopyTo(action.PageParams);
            action.ExecuteMDI();

        }

        internal void OnCellRendering(object sender, DataGridCellRenderingEventArgs e) {
            IHashObject tmpRow = (IHashObject)e.RowData;
            // Rows whose trimmed usercode is "全选" are painted gray to set them apart from user
            // rows.
            if (tmpRow["usercode"].ToString().Trim() == "全选") {
                e.BackColor = "Gray";
            }
        }

        public BBS_ColRightAction(BBS_ColRightForm form)
            : base(form) {
        }

        public BBS_ColRightAction() {
        }

        protected override BBS_ColRightForm CreateForm() {
            return GamlReader.LoadForm<BBS_ColRightForm>("NewOA/BBS_ColRight.gaml");
        }
    }
}
