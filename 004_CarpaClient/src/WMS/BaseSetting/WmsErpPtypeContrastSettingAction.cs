/*
 * Edits a grid that maps stock items to ERP item, SKU and unit fields, and saves it through the
 * service proxy. The isEdit field is the shared dirty flag: doERPChange sets it and marks the row
 * with ischange, and a successful save or a fresh download clears it. doGetDownData asks for a
 * date range in DateFilterAction before downloading. If the grid holds edits, it first offers to
 * save only the changed rows. doFilter instead reloads the grid by mapping status, and
 * doGridCellBeginEdit keeps SKU cells locked until an item with a nonzero custom item id is set.
 */
namespace CarpaClient.WMS.BaseSetting
{
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaServer.WMS.BaseSetting.Proxy;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows;
    using MessageBox = Galbenia.Windows.Common.MessageBox;

    public class WmsErpPtypeContrastSettingAction : PageAction<WmsErpPtypeContrastSettingForm, WmsErpPtypeContrastSettingServiceProxy>
    {
        /// <summary>
        /// The flag is 0 after a download or a successful save, and 1 after any ERP cell change in
        /// doERPChange or a failed save of changed rows.
        /// </summary>
        private int isEdit = 0;

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doDownInfo(object sender, EventArgs e)
        {
            // Type 1 is the only value passed from this page, and it reaches the service as
            // par["type"].
            this.doGetDownData(1);
        }

        private void doGetDownData(int type)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(DateFilterAction), new object[0]);
            action.ExecuteModal();
            // The download runs only when the date dialog is confirmed. par combines this page's
            // form data with the requested type.
            action.Form.Ok += delegate(object sender, CancelEventArgs e) {
                IHashObject par = base.Form.SaveData();
                par["type"] = type;
                IList list = ((DataGrid) base.Form.grid).DataSource;
                if ((list != null) && (list.Count > 0))
                {
                    // An empty grid, or one without pending edits, is replaced by the download
                    // straight away.
                    if (this.isEdit == 1)
                    {
                        string message = "该操作可能将导致页面已修改的数据丢失，是否先保存后重新下载？";
                        MessageBox.Confirm(message, delegate (bool ok) {
                            if (ok)
                            {
                                // Only rows flagged ischange = 1 are saved here, whereas doOk
                                // saves every grid row.
                                IHashObjectList changedList = new HashObjectList();
                                if ((list != null) && (list.Count > 0))
                                {
                                    foreach (IHashObject item in list)
                                    {
                                        if (item.ContainsKey("ischange") && (item.GetValue<int>("ischange", 0) == 1))
                                        {
                                            changedList.Add(item);
                                        }
                                    }
                                }
                                base.Service.doSaveSetting((IList) changedList, delegate (bool result) {
                                    if (result)
                                    {
                                        MessageBox.Show("保存成功!", delegate {
                                            // The download waits until the success message is
                                            // closed, so a failed save leaves the grid's rows in
                                            // place.
                                            this.GetDownInfo(par);
                                        });
                                    }
                                    else
                                    {
                                        this.isEdit = 1;
                                        MessageBox.Show("处理过程中出现异常，保存失败!");
                                    }
                                });
                            }
                            else
                            {
                                // Declining drops the edits and downloads at once.
                                this.GetDownInfo(par);
                            }
                            // This runs as soon as the user answers, before the asynchronous save
                            // returns; a failed save sets isEdit back to 1.
                            this.isEdit = 0;
                        });
                    }
                    else
                    {
                        this.GetDownInfo(par);
                        this.isEdit = 0;
                    }
                }
                else
                {
                    this.GetDownInfo(par);
                    this.isEdit = 0;
                }
            };
        }

        private void GetDownInfo(IHashObject par)
        {
            // The service result replaces the grid's data source as a whole.
            base.Service.doDownInfo(par, delegate (IList result) {
                ((DataGrid) base.Form.grid).DataSource = result;
            });
        }

        internal void doOk(object sender, EventArgs e)
        {
            IList data = ((DataGrid) base.Form.grid).DataSource;
            // Saving needs at least one row. The dirty flag is cleared only once the success
            // message is closed, so a failed save leaves it as it was.
            if ((data != null) && (data.Count >= 1))
            {
                MessageBox.Confirm("确定要保存当前对照信息", delegate (bool ok) {
                    if (ok)
                    {
                        base.Service.doSaveSetting(data, delegate (bool result) {
                            if (result)
                            {
                                MessageBox.Show("保存成功!", delegate {
                                    this.isEdit = 0;
                                });
                            }
                            else
                            {
                                MessageBox.Show("位置异常，保存失败!");
                            }
                        });
                    }
                });
            }
        }

        internal void doFilter(object sender, EventArgs e)
        {
            int type = 1;
            // If both boxes are checked, type stays 1; only ContrastSetting gives 2, and only
            // NotContrastSetting gives 3. The query result replaces the grid data, and isEdit is
            // not reset here.
            UIUtils.CheckError(!((ToggleButton) base.Form.ContrastSetting).IsChecked && !((ToggleButton) base.Form.NotContrastSetting).IsChecked, "查询条件已对照/未对照至少勾选一个！");
            if (((ToggleButton) base.Form.ContrastSetting).IsChecked && !((ToggleButton) base.Form.NotContrastSetting).IsChecked)
            {
                type = 2;
            }
            if (!((ToggleButton) base.Form.ContrastSetting).IsChecked && ((ToggleButton) base.Form.NotContrastSetting).IsChecked)
            {
                type = 3;
            }
            base.Service.doQueryLocaltionPtypeInfo(type, delegate (IList result) {
                ((DataGrid) base.Form.grid).DataSource = result;
            });
        }

        internal void doERPChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = e.RowData as HashObject;
            // Clearing the item resets every ERP field of the row, with skuid, customitemid and
            // customitemfrom set to "0". Clearing only the SKU empties its id and name. Any
            // change, cleared or not, marks the row as changed and sets the page's dirty flag.
            if ((e.Value == null) || string.IsNullOrEmpty(e.Value.ToString()))
            {
                if (e.Column.DataField == "erp_typeid")
                {
                    rowData["erp_typeid"] = "";
                    rowData["erp_usercode"] = "";
                    rowData["erp_fullname"] = "";
                    rowData["erp_standard"] = "";
                    rowData["erp_type"] = "";
                    rowData["erp_skuid"] = "0";
                    rowData["erp_skuname"] = "";
                    rowData["erp_unitid"] = "";
                    rowData["erp_baseunitname"] = "";
                    rowData["erp_customitemid"] = "0";
                    rowData["erp_customitemfrom"] = "0";
                    rowData["erp_customitemname"] = "";
                }
                else if (e.Column.DataField == "erp_skuid")
                {
                    rowData["erp_skuid"] = "";
                    rowData["erp_skuname"] = "";
                }
            }
            rowData["ischange"] = 1;
            ((DataGrid) base.Form.grid).ModifySelectedRowData(rowData);
            this.isEdit = 1;
        }

        internal void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject rowData = e.RowData as HashObject;
            if (e.Column.DataField == "erp_skuid")
            {
                // SKU editing is cancelled when erp_typeid is empty, or when erp_customitemid is
                // empty or "0". Clearing the item in doERPChange sets customitemid to "0", so the
                // SKU cell stays locked until a new item is chosen.
                if ((rowData.GetValue<string>("erp_typeid", "") == "") || (((rowData.GetValue<string>("erp_typeid", "") != "") && string.IsNullOrEmpty(rowData.GetValue<string>("erp_customitemid", ""))) || (rowData.GetValue<string>("erp_customitemid", "") == "0")))
                {
                    e.Cancel = true;
                }
            }
        }

        public WmsErpPtypeContrastSettingAction(WmsErpPtypeContrastSettingForm form) : base(form)
        {
        }

        public WmsErpPtypeContrastSettingAction()
        {
        }

        protected override WmsErpPtypeContrastSettingForm CreateForm()
        {
            return GamlReader.LoadForm<WmsErpPtypeContrastSettingForm>("WMS/BaseSetting/WmsErpPtypeContrastSetting.gaml");
        }
    }
}
