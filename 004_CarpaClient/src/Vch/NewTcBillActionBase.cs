// Written after NewTcBillDataAction, whose members both commission bills share (the 提成单 and the commission rule bill NewTcBill): the 业务员 Enter search, the bill code on a date or branch change, the row checks of the detail grid and the confirmed close.
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Vch
{
    public abstract class NewTcBillActionBase<TForm, TProxy> : PageAction<TForm, TProxy>
        where TForm : Form
        where TProxy : NewTcBillDataServiceProxy
    {
        protected NewTcBillActionBase(TForm form) : base(form) { }

        protected NewTcBillActionBase() { }

           #region 业务员回车判断
        /// <summary>
        /// 业务员回车判断
        /// </summary>
        /// <param name="sender"></param>
        internal void doComEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit edit1 = (SelectorEdit)sender;
            string text = edit1.Text;
            if (((text != "") && !edit1.IsTextChanged) || (text == ""))
            {
                e.Cancel = true;
            }
            else
            {
                IList list = Service.SearchExpOrCom(text, "com");
                if (Convert.ToInt32(list[0]) == 0)
                {
                    e.Cancel = true;
                }
                else if (Convert.ToInt32(list[0]) == 1)
                {
                    edit1.Value = list[1].ToString();
                    edit1.Text = list[2].ToString();
                    Form.DataController.SetValue(edit1.DataField, list[2]);
                    e.Cancel = true;
                }
            }
        }
        #endregion 
        /// <summary>
        /// 切换分支机构 重新获取单据编号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doStypeChange(object sender, EventArgs e)
        {
            var bill = Form.SaveData().Clone();
            Service.ChangeEtypeKtypeGetNewBillCode(bill, result =>
            {
                if (string.IsNullOrEmpty(result.GetValue<string>("billcode"))) return;
                bill["billcode"] = result["billcode"];
                Form.FindControl<TextEdit>("BillCode").Value = result["billcode"];
            });
        }
        /// <summary>
        /// 表格开始编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void GridBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject selectedobj = (IHashObject)e.RowData;
            string dataField = e.Column.DataField;
            if ((selectedobj == null || !selectedobj.ContainsKey("typeid")) && (dataField != "usercode" && dataField != "fullname"))
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// 表格选中行改变前事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void dotypeSelectionBeforeChanged(object sender, EventArgs e)
        {
            IHashObject obj = (sender as DataGrid).SelectedRowData;
            if (obj == null) return;
            string typeid = obj.GetValue<string>("typeid");
            string fullname = obj.GetValue<string>("fullname");
            if (string.IsNullOrEmpty(typeid) || string.IsNullOrEmpty(fullname))
            {
                (sender as DataGrid).ClearSelectedRowData();
            }
        }
        /// <summary>
        /// 关闭页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doClosePage(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            string str = string.Format("是否要关闭提成单？", this.Form.Title);
            MessageBox.Confirm(str, close =>
                                    {
                                        if (close)
                                            this.Form.Close(true);
                                    });
        }
    }
}
