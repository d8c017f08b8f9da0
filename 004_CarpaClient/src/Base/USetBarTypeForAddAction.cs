/*
 * Adds or edits one barcode type from a child form. doSave requires a display name, then uses
 * bartypeid to choose between barSave for a new type and barEdit for an existing one. Each service
 * reports its outcome as an integer code, which decides the message shown and whether the form
 * closes with DoOk.
 */
namespace CarpaClient.Base {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Carpa.Net;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Base.Proxy;
    using MessageBox = Galbenia.Windows.Common.MessageBox;
    
    
    /// <summary>
    /// USetBarTypeForAddAction
    /// </summary>
    public class USetBarTypeForAddAction : PageAction<USetBarTypeForAddForm, USetBarTypeForAddServiceProxy> {
        
        public override void Initialize() {
            base.Initialize();
        }
        
        /// <summary>
        /// Refreshes the grid of the parent barcode-type list, but only when that form was passed
        /// in through PageParams under "parForm".
        /// </summary>
        private void RefreshParForm() {
            if (PageParams.ContainsKey("parForm")) {
                USetBarTypeForm parThis = (PageParams["parForm"] as USetBarTypeForm);
                parThis.grid.Pager.Refresh();
            }
        }
        
        /// <summary>
        /// An empty or missing display name stops the save with a prompt and no service call.
        /// </summary>
        internal void doSave(object sender, EventArgs e) {
            IHashObject data;
            data = this.Form.SaveData();
            if (string.IsNullOrEmpty(data.GetValue<string>("displaybarname"))) {
                MessageBox.Show("请输入显示名称");
            }
            else {
                // An empty bartypeid means a new record. Codes -2, -3 and -4 report a duplicate
                // name, a duplicate level, or the limit of 15 types.
                if (string.IsNullOrEmpty(data.GetValue<string>("bartypeid"))) {
                    this.Service.barSave(data, delegate (int re) {
                        if ((re == -2)) {
                            MessageBox.Show("显示名称不能重复！");
                        }
                        else {
                            if ((re == -3)) {
                                MessageBox.Show("条码类型级别不能重复！");
                            }
                            else {
                                if ((re == -4)) {
                                    MessageBox.Show("最多可保存15个多条码类型,超过的将不会被保存！");
                                }
                                else {
                                    // Any other code, for example 0 or 1, counts as success: the
                                    // parent list is refreshed and the form closes.
                                    MessageBox.Show("操作成功");
                                    this.RefreshParForm();
                                    this.Form.DoOk();
                                }
                            }
                        }
                    });
                }
                else {
                    // An existing record is edited. Only code 1 counts as success and closes the
                    // form, without refreshing the parent list.
                    this.Service.barEdit(data, delegate (int re) {
                        if ((re == 1)) {
                            MessageBox.Show("操作成功");
                            this.Form.DoOk();
                        }
                        else {
                            if ((re == -3)) {
                                MessageBox.Show("条码类型级别不能重复！");
                            }
                            else {
                                // Every code other than 1 and -3 is reported as a duplicate
                                // display name.
                                MessageBox.Show("显示名称不能重复！");
                            }
                        }
                    });
                }
            }
        }
        
        public USetBarTypeForAddAction(USetBarTypeForAddForm form) : 
                base(form) {
        }
        public USetBarTypeForAddAction() {
        }
        protected override USetBarTypeForAddForm CreateForm() {
            return GamlReader.LoadForm<USetBarTypeForAddForm>("Base/USetBarTypeForAdd.gaml");
        }
    }
}
