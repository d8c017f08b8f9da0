/*
 * Manages custom bill fields and their detail values in two grids. Selecting a FieldGrid row
 * stores its custfieldid in CustFieldId and reloads DetailGrid for it. Adding or editing at either
 * level opens a modal BillFieldAddEditAction with the mode and values as page parameters. Deletes
 * ask for confirmation, call DeleteData with "D1" for a field or "D2" for a detail value, and
 * refresh on result 0. The add, edit and delete paths all use the stored CustFieldId, which only
 * onChanged updates.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using Microsoft.Win32;
using CarpaClient.Base;
using CarpaClient.Common;
using CarpaServer.BillCodeSet.Proxy;

namespace CarpaClient.BillCodeSet
{
    public class BillFieldConfigAction : PageAction<BillFieldConfigForm, BillFieldConfigServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Empty until onChanged runs; AddField passes it on even then.
        /// </summary>
        string CustFieldId = "";


        #region BillFieldConfigForm的方法列表
        #region 事件处理列表
        //切换查询
        internal void onChanged(object sender, EventArgs e)
        {
            IHashObject param = new HashObject();
            IHashObject rowdata = Form.FieldGrid.SelectedRowData;
            if (rowdata == null)
                return;
            // The detail grid query takes the field id under the key CustFieldId.
            param["CustFieldId"] = rowdata["custfieldid"].ToString();
            CustFieldId = rowdata["custfieldid"].ToString();
            Form.DetailGrid.Pager.Refresh(param);
        }

        //新增列名
        internal void AddField(object sender, EventArgs e)
        {
            BillFieldAddEdit("Add", "Field", "", CustFieldId);

        }

        //修改列名
        internal void EditField(object sender, EventArgs e)
        {
            IHashObject row = Form.FieldGrid.SelectedRowData;
            if (row == null)
                return;
            // The current field name is passed as the value to edit.
            BillFieldAddEdit("Edit", "Field", row["custfieldname"].ToString(), CustFieldId);
        }

        //删除列名
        internal void DelField(object sender, EventArgs e)
        {
            IHashObject row = Form.FieldGrid.SelectedRowData;
            if (row == null)
                return;
            MessageBoxConfirm.ConfirmOk("删除字段后，所有报表及单据将无法显示此列，确认进行吗？",
                delegate()
                {

                    // Deletes by the stored CustFieldId, not by the confirmed row. Result 0
                    // refreshes FieldGrid, and DetailGrid too when no field rows remain. Result -2
                    // means the field is in use. Any other result shows nothing.
                    Service.DeleteData("D1", "", CustFieldId, "",
                        delegate(int retrunInt)
                        {
                            if (retrunInt == 0)
                                Form.FieldGrid.Pager.RefreshPage(
                                    delegate()
                                    {
                                        if (Form.FieldGrid.RecordCount == 0)
                                            Form.DetailGrid.Pager.RefreshPage();
                                    });
                            else if (retrunInt == -2)
                                MessageBox.Show("该列已被单据引用，不能删除!");

                        });

                });



        }

        //新增明细
        internal void AddDetail(object sender, EventArgs e)
        {
            IHashObject row = Form.FieldGrid.SelectedRowData;
            if (row == null)
            {
                MessageBox.Show("请先新增并选中一个列名！");
                return;
            }

            // Requires a selected field row, but passes the stored CustFieldId as the parent.
            BillFieldAddEdit("Add", "Detail", "", CustFieldId);


        }

        //修改明细
        internal void EditDetail(object sender, EventArgs e)
        {
            IHashObject row = Form.DetailGrid.SelectedRowData;
            if (row == null)
                return;
            BillFieldAddEdit("Edit", "Detail", row["custfieldvalue"].ToString(), CustFieldId);
        }


        //删除明细
        internal void DelDetail(object sender, EventArgs e)
        {
            IHashObject row = Form.DetailGrid.SelectedRowData;
            if (row == null)
                return;

            MessageBoxConfirm.ConfirmOk("确认删除列内容【" + row["custfieldvalue"].ToString() + "】吗？",
                delegate()
                {
                    // The row captured before confirmation supplies the detail value to delete.
                    Service.DeleteData("D2", "", CustFieldId, row["custfieldvalue"].ToString(),
                        delegate(int retrunInt)
                        {
                            if (retrunInt == 0)
                                Form.DetailGrid.Pager.RefreshPage();
                        });

                });
        }

        #endregion

        private void BillFieldAddEdit(string AddOrEdit, string FieldOrDetail, string CustFieldValue, string EditFieldId)
        {
            // The same CustFieldValue is sent under both CustFieldValue and EditDetailValue.
            PageAction action = new BillFieldAddEditAction();
            action.PageParams["AddOrEdit"] = AddOrEdit; //Add,Edit
            action.PageParams["FieldOrDetail"] = FieldOrDetail; //Field,Detail
            action.PageParams["CustFieldValue"] = CustFieldValue;
            action.PageParams["EditFieldId"] = EditFieldId;
            action.PageParams["EditDetailValue"] = CustFieldValue;

            action.ExecuteModal();

            Form form = action.Form;
            // The Ok handler is attached after ExecuteModal is called. On Ok it refreshes
            // FieldGrid or DetailGrid, depending on FieldOrDetail.
            form.Ok +=
                delegate(Object sender, System.ComponentModel.CancelEventArgs e)
                {
                    if (FieldOrDetail == "Field") Form.FieldGrid.Pager.Refresh();
                    else Form.DetailGrid.Pager.Refresh();
                };
        }
        #endregion




        public BillFieldConfigAction(BillFieldConfigForm form)
            : base(form)
        {
        }

        public BillFieldConfigAction()
       {
        }

        protected override BillFieldConfigForm CreateForm()
        {
            // The page layout comes from BillCodeSet/BillFieldConfig.gaml.
            return GamlReader.LoadForm<BillFieldConfigForm>("BillCodeSet/BillFieldConfig.gaml");
        }
    }
}
