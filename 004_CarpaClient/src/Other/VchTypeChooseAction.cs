/*
 * Lets the user tick bill types in a grid and saves the chosen set for the mode given in
 * PageParams["formvchtype"]. Initialize hooks double-click toggling and a renderer that shows "1"
 * as a check mark. It also retitles the form for the ReturnBrg and ReturnRbt modes. Select all,
 * clear and double-click change the isselected field of the rows in the grid's DataSource. DoOk
 * joins the selected vchtype values into a comma list and requires at least one. It sends the list
 * with UpdataVchType and, in the callback, sets PageParams["ReturnOk"] before closing.
 */
using System;
using System.Collections;
using CarpaClient;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using Carpa.Net;
namespace CarpaClient.Other
{
    /// <summary>
    /// 动作类
    /// </summary>
    public class VchTypeChooseAction : PageAction<VchTypeChooseForm, VchTypeChooseServiceProxy>
    {
        #region Private Methods
        /// <summary>
        /// 当前对象的初始化操作
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.Grid.RowDoubleClick += this.DoDoubleClick;
            (Form.Grid.FindColumn("isselected") as TextColumn).GetDisplayText += this.DoIsSelected;
            if (PageParams.ContainsKey("formvchtype"))
            {
                // Other VchType values keep the title and caption from the layout.
                VchType vchType = PageParams.GetValue<VchType>("formvchtype");
                switch (vchType)
                {
                    case VchType.ReturnBrg:
                        Form.Title = Form.pageTitle.Text = "获利执行单据设置";
                        Form.Grid.FindColumn("isselected").Caption = "选择";
                        break;
                    case VchType.ReturnRbt:
                        Form.Title = Form.pageTitle.Text = "返利执行单据设置";
                        Form.Grid.FindColumn("isselected").Caption = "选择";
                        break;
                }
            }
        }
        #endregion

        #region Form Events
        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoSelect(object sender, EventArgs e)
        {
            SelectOrClear("1");
        }
        /// <summary>
        /// 设置所有行的选中状态
        /// </summary>
        /// <param name="type"></param>
        private void SelectOrClear(string type)
        {
            // Every row gets the same string, "1" from select all or "0" from clear, and
            // ModifyRowData redraws that row.
            IList chkList = Form.Grid.DataSource;
            for (int i = 0; i < chkList.Count; i++)
            {
                ((IHashObject)chkList[i])["isselected"] = type;
                Form.Grid.ModifyRowData(i, chkList[i], true);
            }
        }
        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoClear(object sender, EventArgs e)
        {
            SelectOrClear("0");
        }
        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoOk(object sender, EventArgs e)
        {
            string vchTypeStr = this.SetVchType();
            // Without formvchtype the type sent is 0, and the message uses the default name 收发货校验.
            int vchType = 0;
            if (PageParams.ContainsKey("formvchtype"))
            {
                vchType = PageParams.GetValue<int>("formvchtype");
            }
            string vchName = "收发货校验";
            switch ((VchType)vchType)
            {
                case VchType.ReturnBrg:
                    vchName = "获利";
                    break;
                case VchType.ReturnRbt:
                    vchName = "返利";
                    break;
            }
            // An empty selection is reported with the mode's name, e.g. 请至少选择一种返利单据类型！, before any
            // server call.
            UIUtils.CheckError(vchTypeStr == string.Empty, "请至少选择一种" + vchName + "单据类型！");
            Service.UpdataVchType(vchType, vchTypeStr, (result) =>
            {
                // DoCancel closes without setting ReturnOk, so callers can tell a saved close from
                // a cancel.
                PageParams["ReturnOk"] = "rtOK";
                Form.DoOk();
            });
        }
        internal void DoCancel(object sender, EventArgs e)
        {
            Form.Close();
        }
        /// <summary>
        /// 显示选中打钩
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoIsSelected(object sender, ColumnGetDisplayTextEventArgs e)
        {
            e.Text = e.Text == "1" ? "√" : "";
        }
        /// <summary>
        /// 双击单据名称时，选中打钩
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoDoubleClick(object sender, EventArgs e)
        {
            IHashObject record = Form.Grid.SelectedRowData;
            // A toggle needs a selected row, focus on the isselected column and a non-empty vname.
            if (Form.Grid.SelectedRowIndex == -1)
            {
                return;
            }
            if (Form.Grid.FocusedColumn.DataField == "isselected")
            {
                string vName = record.GetValue<string>("vname", string.Empty);
                if (vName == string.Empty)
                {
                    return;
                }
                // A missing isselected counts as "0", so the first double-click selects the row.
                record["isselected"] = record.GetValue<string>("isselected", "0") == "1" ? "0" : "1";
                Form.Grid.ModifySelectedRowData(record);
            }
        }
        /// <summary>
        /// 设置单据类型
        /// </summary>
        private string SetVchType()
        {
            // Walks DataSource in row order. E.g. selected rows with vchtype 11 and 45 give
            // "11,45", and no selected rows give an empty string.
            string vchTStr = string.Empty;
            IList chkList = Form.Grid.DataSource;
            for (int i = 0; i < chkList.Count; i++)
            {
                IHashObject record = (IHashObject)chkList[i];
                if (record.GetValue<string>("isselected") == "1")
                {
                    if (vchTStr == string.Empty)
                    {
                        vchTStr = record.GetValue<string>("vchtype");
                    }
                    else
                    {
                        vchTStr += "," + record.GetValue<string>("vchtype");
                    }
                }
            }
            return vchTStr;
        }
        #endregion

        /// <summary>
        /// PageAction构造函数
        /// </summary>
        /// <param name="form">与PageAction绑定的WinForm</param>
        public VchTypeChooseAction(VchTypeChooseForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构建PageAction
        /// </summary>
        public VchTypeChooseAction()
            : base()
        {
        }

        /// <summary>
        /// 创建与PageAction绑定的WinForm
        /// </summary>
        /// <returns>创建的WinForm实例</returns>
        protected override VchTypeChooseForm CreateForm()
        {
            // The form's layout is loaded from the gaml resource at this path.
            return GamlReader.LoadForm<VchTypeChooseForm>("Other/VchTypeChoose.gaml");
        }
    }
}
