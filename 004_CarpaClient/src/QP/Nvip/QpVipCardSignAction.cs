/*
 * Drives the member card list page, a paged grid. Its handlers open the card edit form in add,
 * modify, view, copy or batch mode, launch separate pages for card code, type, password,
 * stored-value and wash-count changes, and send delete, status change and password-clear requests
 * to the service proxy. Most row handlers start from the grid's selected row and return at once
 * when nothing is selected. When UserConfig.UseCardReaderEquipment is on, delete and password
 * clearing first read the physical card through VipCardReaderRunner, and batch add is refused.
 * Child pages and service replies lead to a grid reload through its pager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaClient.Vch;
using CarpaServer.QP.Nvip.Proxy;
using Carpa.Net;
using System.Text;
using CarpaClient.ImportOCX;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;

namespace CarpaClient.QP.Nvip
{
    public class QpVipCardSignAction : ReportBasePager<QpVipCardSignForm, QpVipCardSignServiceProxy>
    {
        // 界面引导窗口高度
        private double height = AppUtilsClient.produceName == "QP" ? 570 : 420;
        #region 构造函数
        public QpVipCardSignAction(QpVipCardSignForm form)
            : base(form) { }

        public QpVipCardSignAction()
            : base()
        {
        }

        protected override QpVipCardSignForm CreateForm()
        {
            return GamlReader.LoadForm<QpVipCardSignForm>("QP/Nvip/QpVipCardSign.gaml");
        }

        #endregion

        #region 初始化

        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion

        #region 权限控制以及是否显示导出
        /// <summary>
        /// Export and print availability come straight from the user's member card limit flags.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_QP_VIPCARDSET_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_QP_VIPCARDSET_PRINT;
        }
        #endregion

        #region “新增”功能处理

        /// <summary>
        /// The edit dialogs here are 700 wide and use the height field: 570 when the product name
        /// is "QP", otherwise 420. Add mode passes oper "add" and no keyword. Both OK and close
        /// refresh the grid, so a cancelled dialog still reloads the list.
        /// </summary>
        public void doAdd(Object sender, EventArgs e)
        {
            var newObj = new HashObject();
            newObj["oper"] = "add";


            var returnForm = PageManager.ShowModal(("~/QP/Nvip/QpVipCardSignEdit.gaml"), newObj,700,height);

            new ActionFormEvent().doOkRefreshPage(Form.grid, returnForm.Action);
            new ActionFormEvent().doClosedRefreshPage(Form.grid, returnForm.Action);
        }

        #endregion

        #region “修改”功能处理

        public void doMod(Object sender, EventArgs e)
        {
            // Without the edit limit the handler does nothing and shows no message.
            if (Limit.LIMIT_QP_VIPCARD_EDIT)
            {
                var row = Form.grid.SelectedRowData;
                if (row == null) return;

                var newObj = new HashObject();

                // 将 会员类型折扣率 传入 修改窗口
                newObj["cardtypediscount"] = row.ContainsKey("cardtypediscount") ? row.GetValue<string>("cardtypediscount") : "";
                // Besides oper "modify", the edit form gets the card id as "keyword" and the card
                // type discount, which falls back to an empty string when the row lacks that
                // column. Only OK refreshes the grid here.
                newObj["keyword"] = row["vipcardid"];
                newObj["oper"] = "modify";
                Form returnForm = PageManager.ShowModal("~/QP/Nvip/QpVipCardSignEdit.gaml", newObj, 700,height);

                new ActionFormEvent().doOkRefreshPage(Form.grid, returnForm.Action);
            }
        }

        #endregion

        #region 会员卡号修改
        /// <summary>
        /// This handler only asks for confirmation. The code change itself happens in
        /// QPVipCardCodeModifyAction, whose PageParams is set to the selected row.
        /// </summary>
        public void doModCardCode(Object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;

            MessageBoxConfirm.ConfirmOk(
                "修改会员卡号主要用于补卡和修改错误卡号。" +
                "\n修改完成后，所有原卡的储值信息、消费信息、积分信息都会变更到新卡中，一般不建议进行本操作。" +
                "\n请确认是否继续",

                () =>
                {
                    var Action = ObjectFactory.Create<PageAction>(typeof(QPVipCardCodeModifyAction));
                    Action.PageParams = row;
                    Action.ExecuteModal();
                }
            );
        }
        #endregion

        #region 会员卡类型修改
        /// <summary>
        /// Follows the same pattern as the code change but without a confirmation: the selected row
        /// becomes the type-change page's PageParams.
        /// </summary>
        public void doModCardType(Object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;

            var action = ObjectFactory.Create<PageAction>(typeof(QpVipCardTypeModifyAction));
            action.PageParams = row;
            action.ExecuteModal();

        }
        #endregion

        #region “删除”功能处理

        /// <summary>
        /// Deletion passes two gates. With a card reader in use, the card on the reader must match
        /// the selected row. Then the user must confirm before the service is called.
        /// </summary>
        public void doDel(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;

            // Six result codes and six comma-separated messages, listed in the same order. Both
            // are handed to ShowAlertMessage together with the service result.
            var code = "-1,-2,-3,-4,-5,0";
            var name = new StringBuilder();
            name.Append("该卡已经有期初储值或者有储值余额，不能删除,");
            name.Append("初始积分/金额不为零的会员卡不能被删除,");
            name.Append("此会员卡已有使用记录，不能删除,");
            name.Append("没有记录需要被删除,");
            name.Append("该卡已经有期初洗车次数或者有剩余洗车次数，不能删除,");
            name.Append("删除数据成功");
            // Stays null when no reader is used. The write-back in the callback is guarded by the
            // same setting, so it only runs on a runner that passed the init check here.
            CarpaClient.Vch.VipCardReaderRunner runner = null;
            if (UserConfig.UseCardReaderEquipment)
            {
                runner = new VipCardReaderRunner(UserConfig.VipCardType);
                runner.VipCardReaderInit(0);
                if (!runner.IsInitSucc)
                {
                    UIUtils.CheckAlert(true, "设备初始化失败，请检查设备是否准备就绪！");
                    return;
                }
                // A result equal to "wrong", ignoring case, counts as a bad read. Anything else
                // must parse as an int, or the "card does not exist" alert ends the handler.
                string id = runner.VipCardReaderRead();
                if (id.ToLower().Equals("wrong"))
                {
                    UIUtils.CheckAlert(true, "会员卡异常，请检测会员卡是否正确放置！");
                    return;
                }
                if (int.TryParse(id, out int iid))
                {
                    // The parsed id is compared with the row's vipcardid, read as an int with 0 as
                    // default. For example, 105 read against a row with vipcardid 105 passes,
                    // while 105 against 106 stops with the mismatch alert.
                    if (iid != row.GetValue<int>("vipcardid", 0))
                    {
                        UIUtils.CheckAlert(true, "选择的会员信息与会员卡不匹配，请重试！");
                        return;
                    }
                }
                else
                {
                    UIUtils.CheckAlert(true, "会员卡不存在，请检查会员卡是否正确放置！");
                    return;
                }
            }


            MessageBoxConfirm.ConfirmOk(
                "会员卡删除后无法找回,是否继续？",
                () =>
                {
                    this.Service.ShowWaiting(Form, "请稍候...");
                    Service.DelVipCard(row["vipcardid"].ToString(), (r) =>
                    {
                        // Result 0 is the only case that writes back to the card on the reader.
                        // The message step with the grid runs for every result.
                        if(r == 0)
                        {
                            if (UserConfig.UseCardReaderEquipment)
                            {
                                runner.VipCardReaderWrite();
                            }
                        }
                        new ShowAlertMessage(r, code, name.ToString()).doShowMessageDelSelectedRow(0, Form.grid);
                    });
                }
                );


        }

        #endregion

        #region 表格绑定处理

        /// <summary>
        /// Colours only the "zt" status column, based on the row's "deleted" value: "0" is green,
        /// "2" is red, anything else is black.
        /// </summary>
        public void doCellRending(object sender, DataGridCellRenderingEventArgs e)
        {
            var row = (IHashObject)e.RowData;
            if (row == null) return;

            //状态
            var zt = row.GetValue<string>("zt");
            if (e.Column.DataField == "zt")
            {
                if (row["deleted"].ToString() == "0")
                    e.TextColor = "green";
                else if (row["deleted"].ToString() == "2")
                    e.TextColor = "red";
                else e.TextColor = "black";
            }

        }
        #endregion

        #region 身份证校验修改密碼功能
        /// <summary>
        /// The row's entries are written into the password page's PageParams with CopyTo, and the
        /// grid reloads when that form is closing.
        /// </summary>
        public void doModiPass(Object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;

            var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Nvip.VipCardSignModiPassAction));

            row.CopyTo(action.PageParams);

            action.ExecuteModal();
            action.Form.Closing += delegate (object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                Form.grid.Pager.RefreshPage();
            };
        }
        #endregion

        #region 储值功能

        /// <summary>
        /// Opens the stored-value top-up bill as an MDI page rather than a modal one, after adding
        /// fields to the selected row.
        /// </summary>
        public void doCz(Object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            // Checks "iscz" against "否" and "zt" against the disabled and lost states. If any of
            // these matches, it passes true to UIUtils.CheckError with a message listing all three
            // reasons.
            if (row["iscz"].ToString() == "否" || row["zt"].ToString() == "停用" ||
                row["zt"].ToString() == "挂失") UIUtils.CheckError(true, "1、非储值会员卡\n\n2、会员卡已被停用\n\n3、会员卡已被挂失\n\n不能充值！");

            var action = ObjectFactory.Create<PageAction>(typeof(VipAddMoneyBillAction));
            // The selected row gains "bfullname", looked up by its "btypeid" through the service,
            // before its entries are copied to the bill page.
            row["bfullname"] = Service.GetBfullNameByBtypeID(row["btypeid"].ToString());
            // For product "V3", the branch is set to the fixed id "00001" with the default branch
            // name, replacing any stypeid the row held.
            if (AppUtilsClient.produceName == "V3")
            {
                row["stypeid"] = "00001";
                row["sfullname"] = "默认分支机构";
            }
            row.CopyTo(action.PageParams);

            action.ExecuteMDI();
            action.Form.Closing += delegate (object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                Form.grid.Pager.RefreshPage();
            };
        }

        #endregion


        #region 升/降序排序

        /// <summary>
        /// The five captions line up by position with the five sort columns, so caption 0 sorts by
        /// a.vipcardcode and caption 3 by a.createdate. defaultValue lists the indices 0 to 4.
        /// </summary>
        public void doSort(Object sender, EventArgs e)
        {
            var caption = "按会员卡号排序,按持卡人排序,按发卡人排序,按签发日期排序,按有效期排序";
            var value = "a.vipcardcode,a.bname,a.ename,a.createdate,a.enddate";
            var defaultValue = "0,1,2,3,4";
            var defaultCaption = "选中即按升序排列（缺省）";

            var defaultItem = "1";

            new SortNormalTraveler(caption, value, defaultValue, defaultCaption, defaultItem).Sort(Form.grid);
        }
        #endregion

        #region “查看”功能处理

        /// <summary>
        /// Uses the same edit form as modify, with oper "view". Unlike modify, it skips the edit
        /// limit check and also refreshes the grid on close.
        /// </summary>
        public void doView(Object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;

            var newObj = new HashObject();
            // 将 会员类型折扣率 传入 修改窗口
            newObj["cardtypediscount"] = row.ContainsKey("cardtypediscount") ? row.GetValue<string>("cardtypediscount") : "";

            newObj["keyword"] = row["vipcardid"];
            newObj["oper"] = "view";

            var returnForm = PageManager.ShowModal(("~/QP/Nvip/QpVipCardSignEdit.gaml"), newObj, 700, height);

            new ActionFormEvent().doOkRefreshPage(Form.grid, returnForm.Action);
            new ActionFormEvent().doClosedRefreshPage(Form.grid, returnForm.Action);
        }

        #endregion

        #region 洗车次数充值

        public void doCc(Object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            // Checks "iswashtimes" against "1" and "zt" against the disabled and lost states, the
            // same way as the stored-value check. Then it opens the wash count bill modally.
            if (row["iswashtimes"].ToString() != "1" || row["zt"].ToString() == "停用" || row["zt"].ToString() == "挂失") UIUtils.CheckError(true, "1、非洗车次数会员卡\n\n2、会员卡已被停用\n\n3、会员卡已被挂失\n\n不能充值！");

            var action = ObjectFactory.Create<PageAction>(typeof(WashCarTimesBillAction));
            row.CopyTo(action.PageParams);

            action.ExecuteModal();
            action.Form.Closing += delegate (object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                Form.grid.Pager.RefreshPage();
            };
        }
        #endregion

        #region 挂失处理
        /// <summary>
        /// The four status handlers differ only in the flag they pass to DoDeal: 3 reports the card
        /// lost, 2 disables it, 0 enables it, and 1 cancels a lost report.
        /// </summary>
        public void doDealLose(Object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;

            DoDeal(row, 3);
        }
        #endregion

        #region 停用处理
        public void doDealStop(Object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;

            DoDeal(row, 2);
        }
        #endregion


        #region 启用处理
        public void doDealUse(Object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;

            DoDeal(row, 0);
        }
        #endregion

        #region 取消挂失处理
        public void doDealUnLose(Object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;

            DoDeal(row, 1);
        }

        #endregion


        #region 统一的处理程序
        /// <summary>
        /// Picks the confirmation text by flag and fills {0} with the row's vipcardcode. It then
        /// sends vipcardid and the same flag to DealVipCard, shows the service's reply text, and
        /// reloads the grid from that message box's callback.
        /// </summary>
        private void DoDeal(IHashObject row, int flag)
        {
            var msg = "";
            // 启用
            if (flag == 0)
            {
                msg = "是否确定启用会员卡【{0}】？";
            }
            // 取消挂失
            if (flag == 1)
            {
                msg = "是否确定取消挂失会员卡【{0}】？";
            }
            // 停用
            if (flag == 2)
            {
                msg = "是否确定停用会员卡【{0}】？";
            }
            // 挂失
            if (flag == 3)
            {
                msg = "是否确定挂失会员卡【{0}】？";
            }
            MessageBoxConfirm.ConfirmOk(
                    string.Format(msg, row.GetValue<string>("vipcardcode")),
                    () =>
                    {
                        this.Service.ShowWaiting(Form, "请稍候...");
                        Service.DealVipCard(row.GetValue<string>("vipcardid"), flag, (string r) =>
                        {
                            Galbenia.Windows.Common.MessageBox.Show(r, () => { Form.grid.Pager.RefreshPage(); });
                        });
                    }
                );
        }
        #endregion

        #region 复制卡处理
        /// <summary>
        /// 复制卡
        /// </summary>
        public void doCopy(Object sender, EventArgs e)
        {
            // Copy mode sends the source card id as "keyword", with "copy" set to true and oper
            // "copy". No discount value is passed, unlike modify and view.
            var row = Form.grid.SelectedRowData;
            if (row == null) return;

            var newObj = new HashObject();

            newObj["keyword"] = row["vipcardid"];
            newObj["copy"] = true;
            newObj["oper"] = "copy";

            var returnForm = PageManager.ShowModal(("~/QP/Nvip/QpVipCardSignEdit.gaml"), newObj, 700, height);

            new ActionFormEvent().doOkRefreshPage(Form.grid, returnForm.Action);
            new ActionFormEvent().doClosedRefreshPage(Form.grid, returnForm.Action);
        }

        #endregion

        #region 清空密码处理
        /// <summary>
        /// With a reader, the card on the reader chooses the target and the grid selection is
        /// ignored. Without one, the selected row is used.
        /// </summary>
        public void doClearPass(Object sender, EventArgs e)
        {
            IHashObject row = new HashObject();
            if (UserConfig.UseCardReaderEquipment)
            {
                row = doReadVipCard(sender, e);
                // doReadVipCard returns an empty object on any failure, so a missing "vipcardcode"
                // key is what stops the handler.
                if (row == null || !row.ContainsKey("vipcardcode")) return;
            }
            else
            {
                row = Form.grid.SelectedRowData;
            }
            if (row == null) return;
            var msg = string.Format("是否要清除会员卡【{0}】的密码？", row.GetValue<string>("vipcardcode"));

            MessageBoxConfirm.ConfirmOk(
                    msg,
                    () =>
                    {
                        // The password is cleared only after the confirmation. The service's reply
                        // text is shown, and the grid reloads from that message box's callback.
                        this.Service.ShowWaiting(Form, "请稍候...");
                        // Only vipcardid is sent; a row from the reader carries it along with
                        // vipcardcode.
                        Service.ClearPassWord(row.GetValue<string>("vipcardid"), (string r) =>
                        {
                            Galbenia.Windows.Common.MessageBox.Show(r, () => { Form.grid.Pager.RefreshPage(); });
                        });
                    }
                );
        }
        #endregion

        #region 储值配置功能

        /// <summary>
        /// The config type comes from the clicked button's Tag, so this handler expects a Button
        /// sender with a Tag set.
        /// </summary>
        public void doCzPz(Object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(nVipConfiscateConfigAction));

            action.PageParams["configtype"] = (sender as Button).Tag.ToString();
            action.ExecuteModal();
        }
        #endregion

        #region 引导读入会员资料功能
        /// <summary>
        /// 导入会员卡数据
        /// </summary>
        public void doImportVipCard(Object sender, EventArgs e)
        {
            // Sends the member card template name to the import utility with a null second
            // argument, then refreshes the grid pager.
            ImportUtils.SendConfigData(
                  "会员卡模板.xml",
                  null
                );

            this.Form.grid.Pager.Refresh();
        }
        #endregion

        /// <summary>
        /// While a card reader is in use, batch issuing is refused: the clicked button is disabled
        /// and an alert is shown. Otherwise the edit form opens with oper "isbatch" at a fixed
        /// height of 450.
        /// </summary>
        internal void doBatchAdd(Object sender, EventArgs e)
        {
            if (UserConfig.UseCardReaderEquipment)
            {
                if (sender is Button btn) btn.IsEnabled = false;
                UIUtils.CheckAlert(true, "系统启用了会员读卡器设备管理，不能进行批量发卡！");
            }
            else
            {
                var param = new HashObject();
                param["oper"] = "isbatch";
                var form = PageManager.ShowModal("~/QP/Nvip/QpVipCardSignEdit.gaml", param, 700, 450);
                new ActionFormEvent().doOkRefreshPage(Form.grid, form.Action);
                new ActionFormEvent().doClosedRefreshPage(Form.grid, form.Action);
            }
        }

        /// <summary>
        /// Reads the card on the reader and looks it up on the server; returns an object with
        /// vipcardcode and vipcardid only when both succeed, otherwise an empty object.
        /// </summary>
        public IHashObject doReadVipCard(Object sender, EventArgs e)
        {
            // A new reader runner is created and initialised on every call, with init argument 0
            // as in the delete handler.
            IHashObject obj = new HashObject();
            VipCardReaderRunner runner = new VipCardReaderRunner(UserConfig.VipCardType);
            runner.VipCardReaderInit(0);
            if (!runner.IsInitSucc)
            {
                UIUtils.CheckAlert(true, "读卡器设备初始化失败，请重试！");
                return obj;
            }
            string id = runner.VipCardReaderRead();
            if (id.ToLower().Equals("wrong"))
            {
                UIUtils.CheckAlert(true, "会员卡读取失败，请重试！");
                return obj;
            }
            // Only a numeric id is looked up. A card the server returns null for, or one with an
            // empty vipcardcode, yields an empty object without an alert, unlike the read
            // failures.
            if (int.TryParse(id, out int iid))
            {
                var info = Service.ReadVipCardInfo(iid.ToString());
                if (info != null && !string.IsNullOrEmpty(info.GetValue< string>("vipcardcode", "")))
                {
                  obj["vipcardcode"] = info.GetValue<string>("vipcardcode", "");
                  // vipcardid is the id read from the card, turned into text, not a value taken
                  // from the server reply.
                  obj["vipcardid"] = iid.ToString();
                }
            }
            else
            {
                UIUtils.CheckAlert(true, "会员卡读取失败，请重试！");
            }
            return obj;
        }

        /// <summary>
        /// Opens the filter page with "notre" set to 1. When that page's OK fires, its saved data
        /// becomes the query used to reload this page at its current Url.
        /// </summary>
        internal void doInput(Object sender, EventArgs e)
        {
            // 录入条件
            var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Nvip.VipCardSignFilterAction));

            action.PageParams["notre"] = 1;

            action.ExecuteModal();
            action.Form.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) =>
            {
                var queryCondition = action.Form.SaveData();
                Form.Refresh(Form.Url, queryCondition);
            };
        }
    }
}
