/*
 * Lists member card types in a paged grid and handles adding, modifying, double-click editing and
 * deleting them. Add, modify and double-click all open the same modal edit page, pass "ntype" as
 * "A" or "M", and reload the grid's current page when that page's form closes. Modify and
 * double-click also pass the selected row's fields. Delete runs as a chain of asynchronous service
 * callbacks: a template-use check, a confirmation, a check for issued cards with a second warning
 * when any exist, and finally the server delete, whose result code picks the message shown.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using CarpaServer.Nvip.Proxy;
using CarpaClient;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Nvip {
    public class VipCardLxSetAction : ReportBasePager<VipCardLxSetForm,VipCardLxSetServiceProxy> {
        public override void Initialize() {
            base.Initialize();
        }

        /// <summary>
        /// Export is permitted by the card-type export permission flag, and printing by the
        /// matching print flag below.
        /// </summary>
        public override bool ExportLimit() {
            return Limit.LIMIT_VIPCARD_TYPE_MANAGE_EXPORT;
        }


        public override bool PrintLimit() {
            return Limit.LIMIT_VIPCARD_TYPE_MANAGE_PRINT;
        }

        /// <summary>
        /// Opens the edit page in add mode with no row data, so every field starts empty; the grid
        /// page is reloaded after that form closes so the new record appears.
        /// </summary>
        public void doAdd(object sender, EventArgs e) {
            var pageAction = ObjectFactory.Create<PageAction>(typeof(VipCardLxSetEditAction));
            pageAction.PageParams["ntype"]="A";
            pageAction.ExecuteModal();
            pageAction.Form.Closed += delegate(object sender2, EventArgs e2) { Form.grid.Pager.RefreshPage(); };
        }

        public void doMod(object sender, EventArgs e) {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            var pageAction = ObjectFactory.Create<PageAction>(typeof(VipCardLxSetEditAction));
            // Every field of the selected row is copied before "ntype" is set, so the edit page
            // gets the existing values plus the mode flag.
            row.CopyTo(pageAction.PageParams);
            pageAction.PageParams["ntype"] = "M";
            pageAction.ExecuteModal();
            pageAction.Form.Closed += delegate(object sender2, EventArgs e2) { Form.grid.Pager.RefreshPage(); };
        }

        /// <summary>
        /// Each later step runs inside the previous step's callback, so returning from this method
        /// does not mean the record has been deleted.
        /// </summary>
        public void doDel(object sender, EventArgs e) {
            IHashObject row = Form.grid.SelectedRowData; if (row == null) return;
            Service.CheckVipUseRecord(row["vipcardtypeid"].ToString(), delegate(int n) {
                // A count of one or more means the type is used in SMS template settings, so
                // deletion stops here with a message.
                if (n >= 1) {
                    MessageBox.Show("该会员卡类型在短信模板配置中使用了，不能删除");
                    return;
                } else {
                    MessageBoxConfirm.ConfirmOk("记录删除后无法找回，是否继续？", delegate() {

                        // r counts issued cards of this type; if at least one exists, a second
                        // confirmation warns that all members with this type will be deleted too.
                        Service.CheckVipLxRecord(row["vipcardtypeid"].ToString(), delegate(int r) {
                            if (r >= 1) {
                                MessageBoxConfirm.ConfirmOk("此类型下存在会员卡发卡记录\n\n执行此操作将删除所有该类型的会员卡用户\n\n是否继续？", delegate() { doDelVipLx(row["vipcardtypeid"].ToString()); });
                            } else {

                                doDelVipLx(row["vipcardtypeid"].ToString());

                            }

                        });

                    });
                }
            
            });
            

  
        }

        /// <summary>
        /// Sends the delete request and turns the server's result code into a message for the user.
        /// </summary>
        private void doDelVipLx(string vipcardtypeid) {
            

            Service.DelLxSet(vipcardtypeid, delegate(int r)
            {
                // rValue and salarrRule are parallel comma-separated lists: -1 to -4 pair with the
                // four refusal reasons (cards in use, cards with initial points or balance, used
                // in pricing rules, used in new promotions) and 0 pairs with success; for example
                // r = -3 selects the pricing-rule message.
                string rValue = "-1,-2,-3,-4,0";
                string salarrRule = "该类型的会员卡已被使用，不能删除,该类型部分会员卡有初始积分/金额，不能删除,该会员卡在取价规则中已使用，不能删除,该会员卡在新促销体系中已使用，不能删除,删除会员卡类型成功";
                ShowAlertMessage salarrMsg = new ShowAlertMessage(r, rValue, salarrRule);
                salarrMsg.doShowMessageDelSelectedRow(0, this.Form.grid);
            });
        }

        /// <summary>
        /// Behaves like doMod, but does nothing unless the user holds the card-type set permission.
        /// </summary>
        public void doRowDoubleClick(object sender, EventArgs e) {
            if (!Limit.LIMIT_VIPCARD_TYPE_SET) return;
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            var pageAction = ObjectFactory.Create<PageAction>(typeof(VipCardLxSetEditAction));
            row.CopyTo(pageAction.PageParams );
            pageAction.PageParams["ntype"] = "M";
            pageAction.ExecuteModal();
            pageAction.Form.Closed += delegate(object sender2, EventArgs e2) { Form.grid.Pager.RefreshPage(); };
        }

        #region Common
        public VipCardLxSetAction() {
        }

        public VipCardLxSetAction(VipCardLxSetForm form)
            : base(form) {

        }

        protected override VipCardLxSetForm CreateForm() {
            return GamlReader.LoadForm<VipCardLxSetForm>("Nvip/VipCardLxSet.gaml");
        }

        #endregion
    }
}
