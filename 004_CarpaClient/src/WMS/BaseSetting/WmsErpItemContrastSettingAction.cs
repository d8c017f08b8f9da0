/*
 * Edits the mapping between ERP and WMS items in a grid. Filtering asks the service for items by
 * mapping state. Downloading replaces the grid with fetched data, and saving sends rows back
 * through doSaveSetting. The isEdit field links these steps: an ERP cell edit sets it to 1, and a
 * download while it is 1 first asks whether to save the changed rows. A successful save, or
 * declining that prompt, sets it back to 0.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaServer.WMS.BaseSetting.Proxy;
using System.Linq;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

namespace CarpaClient.WMS.BaseSetting
{
    /// <summary>
    /// WmsErpItemContrastSettingAction操作实现
    /// </summary>
    public class WmsErpItemContrastSettingAction : PageAction<WmsErpItemContrastSettingForm, WmsErpItemContrastSettingServiceProxy>
    {
        /// <summary>
        /// 1 once an ERP cell has been edited since the last download or acknowledged save; only
        /// doGetDownData decides anything by it.
        /// </summary>
        int isEdit = 0;

        public WmsErpItemContrastSettingAction(WmsErpItemContrastSettingForm form) : base(form)
        {
        }

        public WmsErpItemContrastSettingAction()
        {
        }

        protected override WmsErpItemContrastSettingForm CreateForm()
        {
            return GamlReader.LoadForm<WmsErpItemContrastSettingForm>("WMS/BaseSetting/WmsErpItemContrastSetting.gaml");
        }
    
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 下载数据
        /// </summary>
        internal void doDownInfo(object sender, System.EventArgs e)
        {
            // The download button always requests type 1.
            doGetDownData(1);
        }

        /// <summary>
        /// 从erp或wms中下载数据
        /// </summary>
        private void doGetDownData(int type)
        {
            var list = Form.grid.DataSource;
            // The prompt appears only when the grid has rows and there are unsaved edits;
            // otherwise the data is downloaded at once.
            if (list != null && list.Count > 0 && isEdit == 1)
            {
                MessageBox.Confirm("该操作可能将导致页面已修改的数据丢失，是否先保存后重新下载？",
                    (ok) =>
                    {
                        if ( ok )
                        {
                            // Only rows flagged ischange 1 are saved here, whereas doOk sends the
                            // whole grid.
                            var arr = new HashObjectList();
                            if ( list != null && list.Count > 0 ) {
                                foreach ( IHashObject data in list ) {
                                    if ( data.ContainsKey( "ischange" ) && data.GetValue<int>( "ischange", 0 )==1 ) {
                                        arr.Add( data );
                                    }
                                }
                            }
                            Service.doSaveSetting(arr, ( result ) =>
                            {
                                if ( result )
                                    MessageBox.Show( "保存成功!", () =>
                                    {
                                        // The download runs only after a successful save is
                                        // acknowledged. On a failed save nothing is downloaded and
                                        // isEdit stays 1.
                                        isEdit = 0;
                                        GetDownInfo( type );
                                    } );
                                else
                                    MessageBox.Show( "处理过程中出现异常，保存失败!" );


                            } );
                        }
                        else
                        {
                            // Declining discards the edits and downloads straight away.
                            GetDownInfo(type);

                        }
                        if ( !ok )
                            isEdit = 0;
                    });
                // Returning keeps the download below from also running on the prompt path.
                return;
            }
            GetDownInfo(type);
            isEdit = 0;
        }

        /// <summary>
        /// 从erp或wms下载数据
        /// </summary>
        private void GetDownInfo( int type )
        {
            // When the service calls back, the result becomes the grid's DataSource and replaces
            // any rows shown.
            Service.doDownInfo( type, ( result ) => {
                Form.grid.DataSource = result;
            } );
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        internal void doOk(object sender, System.EventArgs e)
        {
            // Nothing is asked or saved when the grid has no source or no rows.
            var data = Form.grid.DataSource;
            if (data == null || data.Count < 1)
                return;

            MessageBox.Confirm("确定要保存当前对照信息", (ok) =>
            {
                
                if (ok)
                {
                    // The whole DataSource is sent, changed or not. isEdit is cleared only once
                    // the success message is acknowledged.
                    Service.doSaveSetting(data, (result) =>
                    {
                        if (result)
                            MessageBox.Show("保存成功!", () =>
                            {
                                isEdit = 0;
                            });
                        else
                            MessageBox.Show("位置异常，保存失败!");
                    });

                }
            });
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        internal void doFilter(object sender, System.EventArgs e)
        {
            // Codes sent to the service: both boxes ticked keeps 1, only ContrastSetting gives 2,
            // only NotContrastSetting gives 3. The case with neither box ticked goes to CheckError
            // with its message.
            int tempInt = 1;
            Galbenia.Windows.Common.UIUtils.CheckError(!Form.ContrastSetting.IsChecked && !Form.NotContrastSetting.IsChecked, "查询条件已对照/未对照至少勾选一个！");
            if ( Form.ContrastSetting.IsChecked && !Form.NotContrastSetting.IsChecked ) {
                tempInt = 2;
            }
            if (!Form.ContrastSetting.IsChecked && Form.NotContrastSetting.IsChecked)
            {
                tempInt = 3;
            }
            Service.doQueryLocaltionItemInfo( tempInt, ( result ) =>
            {
                Form.grid.DataSource = result;
            } );
        }

        /// <summary>
        /// 编辑ERP状态列的中间过程
        /// </summary>
        internal void doERPChange(object sender, ColumnChangeEventArgs e)
        {
            // The row is changed in place.
            IHashObject data = (e.RowData as HashObject);

            // Clearing the ERP cell also blanks erp_typeid, erp_usercode and erp_fullname, so no
            // old mapping stays on the row.
            if (e.Value == null || string.IsNullOrEmpty(e.Value.ToString()) )
            {
                data["erp_typeid"] = "";
                data["erp_usercode"] = "";
                data["erp_fullname"] = "";
            }
            // ischange 1 marks the row for the selective save in doGetDownData, and isEdit 1 makes
            // the next download ask first.
            data["ischange"] = 1;
            Form.grid.ModifySelectedRowData(data);
            isEdit = 1;
        }
    }
}
