/*
 * Lets the user map warehouse supplier records to ERP records and save the mappings. Rows are
 * loaded from the service by mapping state (1 all, 2 mapped, 3 unmapped), from both the download
 * button and the filter. Every load goes through doGetDownData, which offers to save pending edits
 * first when the isEdit flag is set. Editing an ERP cell marks the row with ischange and sets
 * isEdit, and both save paths send only rows marked that way. A successful save or a reload
 * without saving clears isEdit.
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
    /// 仓库供应商设置最新对照界面的 Action
    /// </summary>
    public class WmsErpSupplierContrastSettingAction : PageAction<WmsErpSupplierContrastSettingForm, WmsErpSupplierContrastSettingServiceProxy>
    {

        public WmsErpSupplierContrastSettingAction(WmsErpSupplierContrastSettingForm form) : base(form) { }
        public WmsErpSupplierContrastSettingAction() { }

        #region 重写方法

        /// <summary>
        /// 创建视图
        /// </summary>
        /// <returns></returns>
        protected override WmsErpSupplierContrastSettingForm CreateForm()
        {
            return GamlReader.LoadForm<WmsErpSupplierContrastSettingForm>("WMS/BaseSetting/WmsErpSupplierContrastSetting.gaml");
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
        /// Set to 1 by doERPChange and back to 0 when a save succeeds or the rows are reloaded
        /// without saving.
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
            // The download button always requests type 1, all rows.
            doGetDownData(1);
        }

        /// <summary>
        /// 下载erp数据
        /// </summary>
        /// <param name="type">1 全部 2 已对照 3未对照 </param>
        private void doGetDownData(int type)
        {
            IList list = this.Form.grid.DataSource;
            // With an empty grid or no edits since the last save or reload, the rows are replaced
            // at once without asking.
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
                                    // Rows that were never edited either lack ischange or hold 0,
                                    // and they are skipped.
                                    if (obj.ContainsKey("ischange") && obj.GetValue<int>("ischange", 0) == 1)
                                    {
                                        savedata.Add(obj);
                                    }
                                }
                            }
                            this.Service.doSaveSetting(savedata,
                             delegate(bool result)
                             {
                                 // A failed save shows an error and skips the reload, leaving
                                 // isEdit at 1 and the edits in the grid.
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
                        // This runs when the user answers, before the save returns, so the unsaved
                        // flag is cleared here only when no save was asked for.
                        if (!ok)
                            isEdit = 0;

                    });
            }
            else
            {
                GetDownInfo(type);
                // The download result arrives later through the callback, so the flag is cleared
                // before the new rows are shown.
                isEdit = 0;
            }
        }

        /// <summary>
        /// 获取供应商ERP数据
        /// </summary>
        /// <param name="type">1 全部 2 已对照 3未对照 </param>
        private void GetDownInfo(int type)
        {
            this.Service.doDownInfo(type, new WebServiceSucceedEventHandler<IList>(
                delegate(IList result)
                {
                    // The result replaces the whole grid source.
                    this.Form.grid.DataSource = result;
                }));
        }

        /// <summary>
        /// 保存对照信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doOk(object sender, EventArgs e) 
        {
            IList data = this.Form.grid.DataSource;
            // Nothing is saved when the grid is empty or missing, so no confirmation appears.
            if (data == null || data.Count < 1) return;
            MessageBox.Confirm("确定要保存当前对照信息", 
                delegate(bool ok)
                {
                    if (ok)
                    {
                        //只保存有修改的对照信息
                        IHashObjectList savedata = new HashObjectList();
                        // This uses the same selection as doGetDownData, sending only rows whose
                        // ischange is 1; if none were edited, an empty list is still sent.
                        if (data != null && data.Count > 0)
                        {
                            foreach (IHashObject obj in data)
                            {
                                if (obj.ContainsKey("ischange") && obj.GetValue<int>("ischange", 0) == 1)
                                {
                                    savedata.Add(obj);
                                }
                            }
                        }
                        this.Service.doSaveSetting(savedata,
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
            // Having neither box ticked is passed to CheckError with the message asking for at
            // least one.
            UIUtils.CheckError(!Form.ContrastSetting.IsChecked && !Form.NotContrastSetting.IsChecked, "查询条件已对照/未对照至少勾选一个！");
            // Ticking only mapped gives 2 and only unmapped gives 3, while ticking both keeps type
            // 1.
            if (Form.ContrastSetting.IsChecked && !Form.NotContrastSetting.IsChecked)
            {
                type = 2;
            }
            if (!Form.ContrastSetting.IsChecked && Form.NotContrastSetting.IsChecked)
            {
                type = 3;
            }
            // Filtering reuses the download path, so changing the filter while edits are unsaved
            // brings up the same save-first prompt.
            doGetDownData(type);
        }


        /// <summary>
        /// 本系统带ERP对照关系改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doERPChange(object sender, ColumnChangeEventArgs e) 
        {
            IHashObject model = e.RowData as HashObject;
            // An emptied ERP cell blanks the ERP id, code and name on the row, so no old mapping
            // values remain.
            if (e.Value==null || string.IsNullOrEmpty( e.Value.ToString()))
            {
                model["erp_typeid"] = "";
                model["erp_usercode"] = "";
                model["erp_fullname"] = "";
            }
            // ischange marks the row for the filtered saves, and isEdit makes the next reload ask
            // first.
            model["ischange"] = 1;
            this.Form.grid.ModifySelectedRowData(model);
            isEdit = 1;
        }
        #endregion
    }
}
