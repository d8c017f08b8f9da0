/*
 * Edits a grid mapping warehouse rows to ERP warehouses and saves it through the service proxy.
 * Changing the ERP column flags the row with ischange = 1 and sets isEdit. The download handler
 * reads isEdit and, when edits are unsaved, offers to save only the flagged rows before replacing
 * the grid with downloaded data. doOk saves every row in the grid, and doFilter reloads it by
 * mapping state. Service replies arrive in callbacks, so grid updates and isEdit resets happen
 * after the service answers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Utils;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.WMS.BaseSetting.Proxy;
using Carpa;
using Galbenia.Windows.Gaml;


namespace CarpaClient.WMS.BaseSetting
{
    /// <summary>
    ///  对照设置-仓库
    /// </summary>
    public class WmsErpStockContrastSettingAction : PageAction<WmsErpStockContrastSettingForm, WmsErpStockContrastSettingServiceProxy>
    {
        public WmsErpStockContrastSettingAction(WmsErpStockContrastSettingForm form)
            : base(form)
        {
        }

        public WmsErpStockContrastSettingAction()
        {
        }

        protected override WmsErpStockContrastSettingForm CreateForm()
        {
            return GamlReader.LoadForm<WmsErpStockContrastSettingForm>("WMS/BaseSetting/WmsErpStockContrastSetting.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }


        /// <summary>
        /// Set to 1 by any ERP column change and back to 0 after a successful save or a download
        /// reload; only doGetDownData reads it.
        /// </summary>
        int isEdit = 0;//单据是否编辑

        //下级保存方案
        internal void doDownInfo(object sender, EventArgs e)
        {
            doGetDownData(1);
        }

        private void doGetDownData(int type)
        {

            DataGrid currGrid = this.Form.grid as DataGrid;
            IList list = currGrid.DataSource;
            // The save prompt appears only when the grid has rows and isEdit is 1; otherwise the
            // download starts at once.
            if (list != null && list.Count > 0 && isEdit == 1)
            {
                //已编辑
                string msg = "该操作可能将导致页面已修改的数据丢失，是否先保存后重新下载？";
                MessageBox.Confirm(msg, (ok) =>
                {
                    if (ok)
                    {
                        //保存后 获取下级方案
                        //get
                        IHashObjectList modityList = new HashObjectList();
                        if (list != null && list.Count > 0)
                        {
                            foreach (IHashObject row in list)
                            {
                                // Only rows flagged by doERPChange are collected; rows without the
                                // ischange key or with another value are left out.
                                if (row.ContainsKey("ischange") && row.GetValue<int>("ischange", 0) == 1)
                                {
                                    modityList.Add(row);
                                }
                            }
                        }
                        //save
                        base.Service.doSaveSetting(modityList, result =>
                        {
                            // Download starts only after the success message is dismissed; on
                            // failure nothing is downloaded and isEdit stays 1, so the next
                            // attempt prompts again.
                            if (result) MessageBox.Show("保存成功!", () =>
                            {
                                isEdit = 0;
                                GetDownInfo(type);
                            });
                            else MessageBox.Show("处理过程中出现异常，保存失败!");
                        });
                    }
                    else
                    {
                        GetDownInfo(type);
                        // Cleared here or after a successful save, so after a failed save the unsaved
                        // edits are still tracked.
                        isEdit = 0;
                    }
                });
            }
            else
            {
                //无变化
                GetDownInfo(type);
                isEdit = 0;
            }
        }


        /// <summary>
        /// 获取下级方案
        /// </summary>
        /// <param name="type"></param>
        private void GetDownInfo(int type)
        {
            // Replaces the whole grid DataSource with the result, dropping unsaved edits and
            // ischange flags, which is why doGetDownData prompts first.
            base.Service.doDownInfo(type, result =>
            {
                DataGrid currGrid = this.Form.grid as DataGrid;
                currGrid.DataSource = result;
            });
        }


        //保存
        internal void doOk(object sender, EventArgs e)
        {
            DataGrid currGrid = this.Form.grid as DataGrid;
            var data = currGrid.DataSource;
            if (data == null || data.Count < 1) return;
            MessageBox.Confirm("确定要保存当前对照信息", ok =>
            {
                if (ok)
                {
                    // Unlike the download path, this sends the entire grid source rather than only
                    // ischange rows.
                    base.Service.doSaveSetting(data, result =>
                    {
                        if (result) MessageBox.Show("保存成功!", () =>
                        {
                            isEdit = 0;
                        });
                        else MessageBox.Show("位置异常，保存失败!");
                    });
                }
            });
        }

        //过滤
        internal void doFilter(object sender, EventArgs e)
        {
            // State stays 1 when both boxes are ticked, becomes 2 when only ContrastSetting is
            // ticked and 3 when only NotContrastSetting is ticked.
            int state = 1;
            UIUtils.CheckError(Form.ContrastSetting.IsChecked == false && Form.NotContrastSetting.IsChecked == false, "查询条件已对照/未对照至少勾选一个！");
            if (Form.ContrastSetting.IsChecked == true && Form.NotContrastSetting.IsChecked == false)
            {
                //已对照
                state = 2;
            }
            if (Form.ContrastSetting.IsChecked == false && Form.NotContrastSetting.IsChecked == true)
            {
                //未对照
                state = 3;
            }
            base.Service.doQueryLocaltionStockInfo(state, result =>
            {
                DataGrid currGrid = this.Form.grid as DataGrid;
                currGrid.DataSource = result;
            });
        }


        //ERP仓库改变事件
        internal void doERPChange(object sender, ColumnChangeEventArgs e)
        {
            HashObject row = e.RowData as HashObject;
            // A cleared ERP selection blanks the row's three ERP fields, so the row carries no ERP
            // warehouse when saved.
            if (e.Value == null || string.IsNullOrEmpty(e.Value.ToString()))
            {
                row["erp_typeid"] = "";
                row["erp_usercode"] = "";
                row["erp_fullname"] = "";
            }
            // Every change, cleared or not, flags the row for the selective save and writes it
            // back to the grid before isEdit is set.
            row["ischange"] = 1;
            (this.Form.grid as DataGrid).ModifySelectedRowData(row);
            isEdit = 1;
        }
    }
}
