/*
 * Edits a grid that pairs WMS employees with ERP employees. Querying fills the grid by match
 * state, editing an ERP cell flags the row with ischange and sets isEdit, and saving sends rows to
 * the service. Before a download replaces the grid, isEdit is checked: if there are unsaved edits,
 * the user may first save only the changed rows. isEdit returns to 0 once the grid is reloaded or
 * saved. Service calls report through callbacks, so grid and flag updates happen inside those
 * callbacks.
 */
using System;
using System.Collections;
using System.Windows;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer;
using CarpaServer.WMS.BaseSetting.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.WMS.BaseSetting
{
    public class WmsErpEmployeeContrastSettingAction : PageAction<WmsErpEmployeeContrastSettingForm, WmsErpEmployeeContrastSettingServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Set to 1 by any ERP cell change, and to 0 after a successful save or a download. It
        /// turns on the save prompt before downloading.
        /// </summary>
        int isEdit = 0;

        internal void doDownInfo(object sender, EventArgs e)
        {
            // This handler only ever requests download type 1.
            doGetDownData(1);
        }

        /// <summary>
        /// 获取下拉数据
        /// </summary>
        /// <param name="type">下拉数据类型</param>
        private void doGetDownData(Int32 type)
        {
            System.Collections.IList list = Form.grid.DataSource;
            // The prompt appears only when the grid has rows and unsaved edits.
            if (list != null && list.Count > 0 && isEdit == 1)
            {
                     MessageBox.Confirm("该操作可能将导致页面已修改的数据丢失，是否先保存后重新下载？", ok =>
                     {             
                     if (ok)
                     {
                         // Only rows flagged ischange = 1 are collected, while doOk sends the
                         // whole grid.
                         IHashObjectList changeList = new HashObjectList();
                         if (list != null && list.Count > 0)
                         {
                             foreach (IHashObject row in list)
                             {
                                 if (row.ContainsKey("ischange") && row.GetValue<Int32>("ischange", 0) == 1)
                                 {
                                     changeList.Add(row);
                                 }
                             }
                         }

                         Service.doSaveSetting(changeList, result =>
                         {
                             // The download runs only after the save succeeds. On failure, the
                             // grid and isEdit are left as they were, so the edits remain.
                             if (result)
                                 MessageBox.Show("保存成功!", () => { isEdit = 0; GetDownInfo(type); });
                             else
                                 MessageBox.Show("处理过程中出现异常，保存失败!");
                         });
                     }
                     else
                     {
                         // Declining discards the edits, because the download replaces the grid at
                         // once.
                         GetDownInfo(type);
                         // Cleared when the user declines to save, or once the save has succeeded.
                         isEdit = 0;
                     }
                     });
            }
            else
            {
                GetDownInfo(type);
                isEdit = 0;
            }
        }

        /// <summary>
        /// 获取下拉框数据
        /// </summary>
        /// <param name="type">下拉框类型</param>
        private void GetDownInfo(Int32 type)
        {
            // OnGetDownInfo replaces the grid's rows with the service result.
            Service.doDownInfo(type, OnGetDownInfo);
        }

        /// <summary>
        /// 负责人赋值
        /// </summary>
        /// <param name="result"></param>
        private void OnGetDownInfo(IList result)
        {
            Form.grid.DataSource = result;
        }

        /// <summary>
        /// 部门赋值
        /// </summary>
        /// <param name="result"></param>
        private void OnGetBMInfo(IList result)
        {
            Form.grid.DataSource = result;
        }

        internal void doOk(object sender, EventArgs e)
        {
            var data = Form.grid.DataSource;
            // A missing or empty grid returns before any prompt.
            if (data == null || data.Count < 1)
                return;

            MessageBox.Confirm("确定要保存当前对照信息", ok =>
            {

                if (ok)
                {

                    // Every grid row is sent, whether flagged ischange or not.
                    Service.doSaveSetting(data, result =>
                    {

                        if (result)
                            MessageBox.Show("保存成功!", () => { isEdit = 0; });
                        else
                            MessageBox.Show("位置异常，保存失败!");
                    });
                }

            });
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doFilter(object sender, EventArgs e)
        {
            Int32 type = 1;
            // The error condition is that both boxes are unticked.
            UIUtils.CheckError(!Form.ContrastSetting.IsChecked && !Form.NotContrastSetting.IsChecked, "查询条件已对照/未对照至少勾选一个！");
           
            // Type stays 1 when both boxes are ticked. Only ContrastSetting gives 2, and only
            // NotContrastSetting gives 3.
            if (Form.ContrastSetting.IsChecked && !Form.NotContrastSetting.IsChecked)
            {
                type = 2;
            }
            if (!Form.ContrastSetting.IsChecked && Form.NotContrastSetting.IsChecked)
            {
                type = 3;
            }
            Service.doQueryLocaltionEmployeeInfo(type, result =>
            {

                // The result replaces the grid rows directly, with no unsaved-changes prompt.
                Form.grid.DataSource = result; 
            });
        }

        internal void doERPChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row2 = e.RowData as HashObject;

            // Clearing the ERP cell (a null or empty value) also blanks the row's erp_typeid,
            // erp_usercode and erp_fullname.
            if (e.Value == null || String.IsNullOrEmpty(e.Value.ToString()))
            {
                row2["erp_typeid"] = "";
                row2["erp_usercode"] = "";
                row2["erp_fullname"] = "";
            }

            // This flag lets the download prompt save just the changed rows, and isEdit = 1 below
            // turns that prompt on.
            row2["ischange"] = 1;
            Form.grid.ModifySelectedRowData(row2);

            isEdit = 1;
        }

        public WmsErpEmployeeContrastSettingAction(WmsErpEmployeeContrastSettingForm form):base(form)
        {

        }

        public WmsErpEmployeeContrastSettingAction()
        {

        }

        protected override WmsErpEmployeeContrastSettingForm CreateForm()
        {
            // The form layout is loaded from the gaml resource at this path.
            return GamlReader.LoadForm<WmsErpEmployeeContrastSettingForm>("WMS/BaseSetting/WmsErpEmployeeContrastSetting.gaml");
        }
    }
}
