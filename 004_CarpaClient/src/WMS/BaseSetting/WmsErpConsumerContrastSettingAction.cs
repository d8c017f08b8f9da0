/*
 * Lets the user map this system's records to ERP records and save the mappings. Grid rows come
 * from the service, either as a download filtered by mapping state (1 all, 2 mapped, 3 unmapped)
 * or from a separate query used by the filter. Editing an ERP cell marks the row with ischange and
 * sets the shared isEdit flag. Before a download replaces the rows, doGetDownData uses that flag
 * to decide whether to offer saving pending edits first. A successful save or a reload without
 * saving clears the flag.
 */
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.WMS.BaseSetting.Proxy;

namespace CarpaClient.WMS.BaseSetting
{
    /// <summary>
    /// 仓储货主商品设置最新对照界面的 Action
    /// </summary>
    public class WmsErpConsumerContrastSettingAction : PageAction<WmsErpConsumerContrastSettingForm, WmsErpConsumerContrastSettingServiceProxy>
    {

        public WmsErpConsumerContrastSettingAction(WmsErpConsumerContrastSettingForm form) : base(form) { }
        public WmsErpConsumerContrastSettingAction() { }

        #region 重写方法

        /// <summary>
        /// 创建视图
        /// </summary>
        /// <returns></returns>
        protected override WmsErpConsumerContrastSettingForm CreateForm()
        {
            return GamlReader.LoadForm<WmsErpConsumerContrastSettingForm>("WMS/BaseSetting/WmsErpConsumerContrastSetting.gaml");
        }
        /// <summary>
        /// 覆盖时初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion
        #region 成员变量

        /// <summary>
        /// Becomes 1 after doERPChange and goes back to 0 when a save succeeds or the rows are
        /// reloaded without saving.
        /// </summary>
        private int isEdit = 0;//是否有未保存的修改或对照数据

        #endregion
        #region 方法
        /// <summary>
        /// 下载erp数据按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doDownInfo(object sender, EventArgs e) 
        {
            // The download button always asks for type 1, all rows.
            doGetDownData(1);
           
        }

        /// <summary>
        /// 下载erp数据
        /// </summary>
        /// <param name="type">1 全部 2 已对照 3未对照 </param>
        private void doGetDownData(int type)
        {
            IList list = this.Form.grid.DataSource;
            // The prompt appears only when there are rows to lose and at least one has been edited
            // since the last save or reload.
            if (list != null && list.Count > 0 && isEdit == 1)
            {//当列表中有数据时先提示保存
                MessageBox.Confirm("该操作可能将导致页面已修改的数据丢失，是否先保存后重新下载？",
                    delegate(bool ok)
                    {
                        if (ok)
                        {
                            //保存对照信息
                            IHashObjectList savedata = new HashObjectList();
                            if (list != null && list.Count > 0)
                            {
                                foreach (IHashObject obj in list)
                                {
                                    // Only rows edited through doERPChange carry ischange equal to
                                    // 1, so unchanged rows are left out of this save.
                                    if (obj.ContainsKey("ischange") && obj.GetValue<int>("ischange", 0) == 1)
                                    {
                                        savedata.Add(obj);
                                    }
                                }
                            }
                            this.Service.doSaveSetting(savedata,
                             delegate(bool result)
                             {
                                 // The reload waits until the user closes the success message; on
                                 // failure nothing is reloaded and isEdit stays 1, so the edits
                                 // remain in the grid.
                                 if (result)
                                     MessageBox.Show("保存成功!", delegate() { isEdit = 0; GetDownInfo(type); });
                                 else
                                     MessageBox.Show("处理过程中出现异常，保存失败!");

                             });
                        }
                        else
                        {
                            //不保存，直接重新下载
                            GetDownInfo(type);
                        }
                        // This runs as soon as the user answers, before the save returns, so the
                        // unsaved flag is cleared here only when no save was asked for.
                        if (!ok)
                            isEdit = 0;

                    });
            }
            else
            {
                GetDownInfo(type);
                // The download result arrives later through the callback, so the flag is cleared
                // at once, before the new rows are shown.
                isEdit = 0;
            }
        }

        /// <summary>
        /// 获取货主ERP数据
        /// </summary>
        /// <param name="type">1 全部 2 已对照 3未对照 </param>
        private void GetDownInfo(int type)
        {
          
            this.Service.doDownInfo(type, new WebServiceSucceedEventHandler<IList>(
                delegate(IList result)
                {
                    // The downloaded list replaces the whole grid source, so any row edits not yet
                    // saved are no longer shown.
                    this.Form.grid.DataSource = result;
                })
            );
        }

        /// <summary>
        /// 保存对照信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doOk(object sender, EventArgs e) 
        {
            IList data = this.Form.grid.DataSource;
            // An empty or missing grid leaves nothing to save, so no confirmation is shown.
            if (data == null || data.Count < 1) return;
            MessageBox.Confirm("确定要保存当前对照信息", 
                delegate(bool ok)
                {
                    if (ok)
                    {
                        // The whole grid list is sent here, not only the rows marked with
                        // ischange.
                        this.Service.doSaveSetting(data,
                            delegate(bool result)
                            {
                                if (result)
                                    MessageBox.Show("保存成功!",
                                        delegate() { isEdit = 0; });
                                else
                                    MessageBox.Show("位置异常，保存失败!");

                            });
                    }
                });
        }

        /// <summary>
        /// 查询过滤条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doFilter(object sender, EventArgs e) 
        {
            int type = 1;
            // CheckError is given the case where neither box is ticked, together with the message
            // asking for at least one.
            UIUtils.CheckError(!Form.ContrastSetting.IsChecked && !Form.NotContrastSetting.IsChecked, "查询条件已对照/未对照至少勾选一个！");
            // Ticking only mapped gives type 2 and only unmapped gives 3, while ticking both
            // leaves type 1 for all rows.
            if (Form.ContrastSetting.IsChecked && !Form.NotContrastSetting.IsChecked)
            {
                type = 2;
            }
            if (!Form.ContrastSetting.IsChecked && Form.NotContrastSetting.IsChecked)
            {
                type = 3;
            }
            // Unlike the download button, filtering calls a separate query and skips the
            // unsaved-changes prompt.
            this.Service.doQueryLocaltionBtypeInfo(type, new WebServiceSucceedEventHandler<IList>(
                delegate(IList result)
                {
                    this.Form.grid.DataSource = result;
                }));
        }

        /// <summary>
        /// 本系统带ERP对照关系改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doERPChange(object sender, ColumnChangeEventArgs e) 
        {
            IHashObject model = e.RowData as HashObject;
            // A cleared ERP cell, null or empty text, also blanks the stored ERP id, code and
            // name, so no old mapping values stay on the row.
            if (e.Value==null || string.IsNullOrEmpty( e.Value.ToString()))
            {
                model["erp_typeid"] = "";
                model["erp_usercode"] = "";
                model["erp_fullname"] = "";
            }
            // The ischange mark lets the save in doGetDownData pick this row, the row is written
            // back to the selected grid row, and isEdit makes the next download ask first.
            model["ischange"] = 1;
            this.Form.grid.ModifySelectedRowData(model);
            isEdit = 1;
        }
        #endregion

    }
}
