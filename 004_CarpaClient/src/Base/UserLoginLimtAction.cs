/*
 * Edits the login limits of one user, which are shown as grid rows that each carry a MAC address
 * and/or a disk number. Clicking the "select" cell toggles a row between limited ("√", islimit 1)
 * and not limited, but only for rows that have at least one of the two values. Rows with neither
 * value are cleared when the grid selection is about to change and on any cell click, and they are
 * deleted on the server if they already have an id. Confirm sends every row with the "etypeid"
 * page parameter and then reloads the grid, and closing the page offers to save first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Base.Proxy;
using CarpaClient.Base;
using CarpaClient;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using System.ComponentModel;
using System.Collections;

namespace CarpaClient.Base
{
    /// <summary>
    /// 用户登录限制
    /// </summary>
    public class UserLoginLimtAction : PageAction<UserLoginLimtForm, UserLoginLimtServiceProxy>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form">界面对象</param>
        public UserLoginLimtAction(UserLoginLimtForm form) :base(form)
        {
        }

        /// <summary>
        /// 被IDE调用的构造函数。
        /// </summary>
        public UserLoginLimtAction()
        {
        }

        /// <summary>
        /// 创建界面
        /// </summary>
        /// <returns>界面对象</returns>
        protected override UserLoginLimtForm CreateForm()
        {
            return GamlReader.LoadForm<UserLoginLimtForm>("Base/UserLoginLimt.gaml");
        }

        #region 可重载的方法
        /// <summary>
        /// 初始化页面。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Init();
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            string userName = PageParams.GetValue<string>("UserName", string.Empty);
            Form.UserName.Text = userName;
            // DoSelectionBeforeChanged is attached both here and to CellClick, so empty rows are
            // cleaned up on every cell click as well as before the selection moves.
            Form.Grid.CellClick += new EventHandler<DataGridCellClickEventArgs>(this.DoGridCellClick);
            Form.Grid.SelectionBeforeChanged += new EventHandler(this.DoSelectionBeforeChanged);
            CarpaClient.Common.ReportCommon.GridRowDeleted(Form.Grid);
            Form.Grid.CellClick += new EventHandler<DataGridCellClickEventArgs>(DoSelectionBeforeChanged);
            // A row delete started by the grid itself is always cancelled; DoDelete removes rows
            // after asking the user.
            Form.Grid.SelectedRowDeleting += new EventHandler<CancelEventArgs>(Grid_SelectedRowDeleting);
            Form.Grid.AllowXiWa = false;
        }

        internal void Grid_SelectedRowDeleting(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// 响应grid的单元格单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoGridCellClick(object sender, DataGridCellClickEventArgs e)
        {
            // The toggle is queued on the grid's dispatcher, so it runs after the current click
            // handling returns instead of inside it.
            Form.Grid.Dispatcher.BeginInvoke(new Action(()=> 
            {
                if (e.Column.DataField != "select")
                {
                    return;
                }
                // The saved row list is only used to tell whether the grid has any rows at all.
                IList saveData = Form.Grid.SaveData();
                if (saveData == null || saveData.Count == 0)
                {
                    return;
                }

                IHashObject data = (IHashObject)e.RowData;
                if (data == null || data.Count == 0)
                {
                    return;
                }

                // A row with neither a MAC address nor a disk number cannot be marked.
                if ((CustomString.Empty(data.GetValue<string>("macaddress"))) && (CustomString.Empty(data.GetValue<string>("diskno"))))
                {
                    return;
                }

                // The click flips the state: a blank "select" becomes "√" with islimit 1, and a
                // "√" becomes blank with islimit 0.
                if (CustomString.Empty(data.GetValue<string>("select", string.Empty)))
                {
                    data["select"] = "√";
                    data["islimit"] = 1;
                }
                else
                {
                    data["select"] = string.Empty;
                    data["islimit"] = 0;
                }

                Form.Grid.ModifyRowData(e.RowIndex, data, true);
            }));
        }

        /// <summary>
        /// grid选择行改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            IHashObject data = Form.Grid.SelectedRowData;
            if (data == null || data.Count == 0)
            {
                return;
            }

            string mac = data.GetValue<string>("macaddress");
            string diskno = data.GetValue<string>("diskno");
            if ((string.IsNullOrEmpty(mac)) && (string.IsNullOrEmpty(diskno)))
            {
                // A missing id defaults to "0", so an unsaved row is only cleared locally, while
                // an id of 15 sends "15," to the server.
                int id = Convert.ToInt32(data.GetValue<string>("id", "0"));
                if (id > 0)
                {
                    Service.DeleteData(id + ",");
                }
                Form.Grid.ClearSelectedRowData();
            }
        }

        /// <summary>
        /// 删除选中行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoDelete(object sender, EventArgs e)
        {
            IHashObject data = Form.Grid.SelectedRowData;
            if (data == null || data.Count == 0)
            {
                return;
            }

            // The answer arrives in a callback, and once the user confirms, the grid row is
            // removed whether or not a server delete was sent.
            GraspMessageBox.Confirm("确定要删除该数据?", (bool ok) =>
            {
                if (!ok)
                {
                    return;
                }

                int id = Convert.ToInt32(data.GetValue<string>("id", "0"));
                if (id > 0)
                {
                    Service.DeleteData(id + ",");
                }
                Form.Grid.DeleteSelectedRow();
            });
        }

        /// <summary>
        /// 确认按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoConfirm(object sender, EventArgs e)
        {
            IList saveData = Form.Grid.SaveData();
            // Nothing is sent when the grid has no rows.
            if (saveData == null || saveData.Count <= 0)
            {
                return;
            }

            string etypeid = PageParams.GetValue<string>("etypeid", string.Empty);
            Service.SaveData(etypeid, saveData, (string retMsg) =>
            {
                // A non-empty message from the server is treated as an error and shown; only an
                // empty one leads to the success message and then the reload.
                UIUtils.CheckError(!CustomString.Empty(retMsg), retMsg);
                Galbenia.Windows.Common.MessageBox.Show("数据保存成功！", () =>
                {
                    Form.Grid.DataSource = Service.GetDataSourse(PageParams);
                });
            });
        }

        /// <summary>
        /// 界面关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCloseing(object sender, CancelEventArgs e)
        {
            // The close request is always cancelled so that the question can be asked; the page is
            // closed afterwards with Close(true) from inside the answer callback, whichever button
            // was chosen.
            e.Cancel = true;
            GraspMessageBox.Confirm("是否保存数据？", (bool ok) =>
            {
                if (!ok)
                {
                    Form.Close(true);
                    return;
                }
                DoConfirm(sender, e);

                Form.Close(true);
            }
            );
        }
        #endregion
    }
}
