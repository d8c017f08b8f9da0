/*
 * Drives the VIP card points-setting report page. It gates export and print on permissions and
 * opens a shared edit page to add or change a setting. Add first asks the service how many
 * settings exist and refuses at 8 or more. Add and modify send the confirmed form data to
 * DealJfSet with mode "A" or "M", and delete sends mode "D" after a confirmation. Each reply code
 * is shown as a message from paired code and text lists, and the grid is then refreshed or the row
 * removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Resources;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Plug;

namespace CarpaClient.Nvip
{
    public class VipCardJfSetAction : ReportBasePager<VipCardJfSetForm, CarpaServer.Nvip.Proxy.VipCardJfSetServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public override bool ExportLimit()
        {
             return Limit.LIMIT_VIPJFSET_MANAGE_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_VIPJFSET_MANAGE_PRINT;
        }
        public void doAdd(object sender, EventArgs e)
        {
            // The count is fetched before the edit page opens. With 8 settings stored (result 8)
            // the user sees the limit error and no page appears; with 7 the add page opens.
            Service.CountJf(result =>
            {
                if (result >= 8)
                {
                    UIUtils.CheckError(true, "积分设置最大为8条,请确认后重试！");
                }
                else
                {
                    #region 增加页面
                    var action = ObjectFactory.Create<PageAction>(typeof(VipCardJfEditAction));
                    // Mode "A" tells the shared edit page it is creating a setting; doMod passes
                    // "M" to the same page.
                    action.PageParams["ntype"] = "A";
                    action.ExecuteModal();
                    action.Form.Ok += (sender2, e2) =>
                        {
                            IHashObject data = action.Form.SaveData(false, true);
                            var msg = string.Empty;
                            Service.ShowWaiting(Form, "请稍候...");
                            // Codes and messages are listed in the same order, so -99 lines up
                            // with the eight-entry limit text and 0 with the success text.
                            var codes = "-1,-99,-2,0";
                            var names = "积分设置记录重复，请确认后重试,积分设置最大为8条，请确认后重试,积分设置记录重复，请确认后重试,新增积分设置成功";
                            // A new record is sent with id "0" and an empty last argument; the
                            // reply code picks the message, and the grid is reloaded afterwards.
                            Service.DealJfSet("A",
                                              "0",
                                              data["name"].ToString(),
                                              data["xf"].ToString(),
                                              data["jf"].ToString(),
                                              data["bz"].ToString(),
                                              string.Empty,
                                              r => new ShowAlertMessage(r, codes, names)
                                                       .doShowMessageRefreshPage(0, Form.grid)
                                );
                        };
                    #endregion
                }
            });
        }
        public void doMod(object sender, EventArgs e)
        {
            #region 修改状态
            // Users without the points-rule management permission, or with no row selected, get no
            // response at all.
            if (!Limit.LIMIT_VIPJFRULE_MANAGE)
                return;
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            var action = ObjectFactory.Create<PageAction>(typeof(VipCardJfEditAction));
            // The selected row's fields fill the edit page's parameters, so the page opens showing
            // the current values.
            row.CopyTo(action.PageParams);
            action.PageParams.Add("ntype", "M");
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                    #region 1.整理组合数据
                    IHashObject data = action.Form.SaveData(false, true);
                    var msg = string.Empty;
                    Service.ShowWaiting(Form, "请稍候...");
                    var codes = "-99,-1,-2,0";
                    var names = "积分设置最大为8条，请确认后重试,积分设置记录重复，请确认后重试,修改积分设置失败,修改积分设置成功";
                    // The id comes from the grid row captured before the dialog opened, not from
                    // the edited data.
                    Service.DealJfSet("M",
                                      row["id"].ToString(),
                                      data["name"].ToString(),
                                      data["xf"].ToString(),
                                      data["jf"].ToString(),
                                      data["bz"].ToString(),
                                      string.Empty,
                                      r => new ShowAlertMessage(r, codes, names)
                                               .doShowMessageRefreshPage(0, Form.grid)
                        );
                    #endregion
            };
            #endregion
        }
        public void doDel(object sender, EventArgs e)
        {
            #region 删除
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            MessageBoxConfirm.ConfirmOk("记录删除后无法恢复，是否继续？", () =>
            {
                #region
                //判断是否积分已使用，使用过则不能被删除；未使用过则可进行删除
                Service.ShowWaiting(Form, "请稍候...");
                var codes = "-2,0";
                var names = "积分规则已被使用，不能删除，请确认后重试,删除积分设置成功";
                // Only the id matters for delete; the remaining values are placeholders.
                Service.DealJfSet("D", row["id"].ToString(), "0", "0", "0", "0", "",
                                  r =>
                                  {
                                      // On success the row is dropped from the grid without a
                                      // reload. Any other code, such as -2 when the rule is
                                      // already in use, shows its message and reloads the page.
                                      if (r == 0)
                                          new ShowAlertMessage(0, "0", "删除积分设置成功").doShowMessageDelSelectedRow(0, Form.grid);
                                      else
                                          new ShowAlertMessage(r, codes, names)
                                              .doShowMessageRefreshPage(0, Form.grid);
                                  }
                    );

                #endregion
            });
            #endregion
        }
        public void doGz(object sender, EventArgs e)
        {
            // Opens the points rule editor modally; nothing here reacts to its result.
            var action = ObjectFactory.Create<PageAction>(typeof(VipCardJfEditRuleAction));
            action.ExecuteModal();
        }

        #region constructor
        public VipCardJfSetAction(VipCardJfSetForm form)
            : base(form) { }
        public VipCardJfSetAction() { }
        protected override VipCardJfSetForm CreateForm()
        {
            return GamlReader.LoadForm<VipCardJfSetForm>("Nvip/VipCardJfSet.gaml");
        }
        #endregion
    }
}
