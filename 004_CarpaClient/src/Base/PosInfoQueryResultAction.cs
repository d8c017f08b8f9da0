/*
 * Drives a paged grid of POS terminals. Initialize enables each toolbar button from a Limit
 * permission flag, and later handlers read those button states back. View and edit open
 * PosInfoEditAction as a modal dialog. Start, stop and delete join the selected posids into a
 * comma-separated string, call the service, and reload the current grid page. The filter dialog
 * opens a new result page in MDI with merged query parameters. The stopped-records toggle keeps
 * its state in the button caption and in a static field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using CarpaServer.Base;
using CarpaClient.Common;
using StringBuilder=System.Text.StringBuilder;
using Carpa.Net;
using CarpaClient.Plug;

using Carpa;
using MessageBox=Galbenia.Windows.Common.MessageBox;
using DataGrid=Galbenia.Windows.Controls.DataGrid;
using Button=Galbenia.Windows.Controls.Button;

namespace CarpaClient.Base
{
	public class PosInfoQueryResultAction : ReportBasePager<PosInfoQueryResultForm, ZalmeZa.Base.Proxy.PosInfoQueryResultServiceProxy>
	{
		public PosInfoQueryResultAction()
			: base()
		{

		}

		public PosInfoQueryResultAction(PosInfoQueryResultForm form)
			: base(form)
		{

		}
        public override void Initialize()
        {
            base.Initialize();
            // The button states set here are read later: doShowStopped checks btnEdit, and
            // doRowDbClick checks btnView.
            doCheckLimit();
        }

        private void doCheckLimit()
        {
            this.Form.btnEdit.IsEnabled = Limit.LIMIT_NPOS_TERMINALMANAGE_MODIFY;
            this.Form.btnView.IsEnabled = Limit.LIMIT_NPOS_TERMINALMANAGE;
            this.Form.btnStop.IsEnabled = Limit.LIMIT_NPOS_TERMINALMANAGE_STOP;
            this.Form.btnDelete.IsEnabled = Limit.LIMIT_NPOS_TERMINALMANAGE_DEL;
            this.Form.btnBankCardItems.IsEnabled = Limit.LIMIT_NPOS_BATCHSET_GETMONEY;
        }

      

	    /// <summary>
	    /// Overrides the base pager's export permission with the terminal-management export flag;
	    /// PrintLimit does the same for printing.
	    /// </summary>
	    public override bool ExportLimit()
	    {
	        return Limit.LIMIT_NPOS_TERMINALMANAGE_EXPORT;
	    }

	    public override bool PrintLimit()
	    {
	        return Limit.LIMIT_NPOS_TERMINALMANAGE_PRINT;
	    }

        // 查看
        public void doView(object sender, EventArgs e)
        {
            // Only the single focused row is used; with no row selected the handler returns
            // silently.
            DataGrid grid = this.Form.GetControl<DataGrid>("grid");
            IHashObject rowdata = grid.SelectedRowData as IHashObject;
            if (rowdata == null)
                return;
            PageAction action2 = ObjectFactory.Create<PageAction>(typeof(PosInfoEditAction));
            action2.PageParams["flag"] = 3;//flag = 3 查看,= 2 编辑
            action2.PageParams["posid"] = rowdata.GetValue<string>("posid");
            // View mode always sends isstop 0, while doEdit derives it from the row state.
            action2.PageParams["isstop"] = 0;
            action2.ExecuteModal();
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doEdit(object sender, EventArgs e)
        {
            DataGrid grid = this.Form.GetControl<DataGrid>("grid");
            IHashObject rowdata = grid.SelectedRowData as IHashObject;
            if (rowdata == null)
                return;
            PageAction action2 = ObjectFactory.Create<PageAction>(typeof(PosInfoEditAction));
            action2.PageParams["flag"] = 2;//flag = 3 查看,= 2 编辑
            action2.PageParams["posid"] = rowdata.GetValue<string>("posid");
            // State "2" marks a stopped terminal, the same value doRending colours and doBtnStop
            // rejects; for example, state "2" gives isstop 1 and "1" gives 0.
            action2.PageParams["isstop"] = rowdata.GetValue<string>("state")=="2"?1:0;
            action2.ExecuteModal();
            // The Ok handler is subscribed after ExecuteModal is called; when Ok fires, only the
            // current grid page is reloaded.
            action2.Form.Ok += delegate(object a, System.ComponentModel.CancelEventArgs b) 
            {
                this.Form.grid.Pager.RefreshPage();
            };
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            bool bshowedit = false;
            SetTipBaseTraveler op = new SetTipBaseTraveler(bshowedit);
            op.SetTipBase(sender, e);
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            // A double-click acts as View only if the view permission enabled btnView.
            if (this.Form.btnView.IsEnabled)
            {
                doView(sender, e);
            }
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // This casts RowData straight to IHashObject, so every row is expected to be one.
            if ((e.RowData as IHashObject).GetValue<string>("state") == "2")
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }
        public void doQueryCond(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PosFilterRangeAction));
            action.ExecuteModal();
            action.Form.Ok += (isender, ie) => {
                // Missing filter fields default to empty strings.
                IHashObject querydata = action.Form.SaveData();
                string usercode = querydata.GetValue<string>("usercode", string.Empty);
                string fullname = querydata.GetValue<string>("fullname", string.Empty);

                string kusercode = querydata.GetValue<string>("kusercode", string.Empty);
                string kfullname = querydata.GetValue<string>("kfullname", string.Empty);
                string passtype = querydata.GetValue<string>("passtype", string.Empty);
                PageAction chilAction = ObjectFactory.Create<PageAction>(typeof(PosInfoQueryResultAction));
                // The current query parameters are cloned so this page's pager is left untouched.
                // The five filter keys overwrite their entries, and the result opens as a separate
                // MDI page instead of refreshing this one.
                IHashObject queryparam = this.Form.grid.Pager.QueryParams.Clone();
                queryparam["usercode"] = usercode;
                queryparam["fullname"] = fullname;

                queryparam["kusercode"] = kusercode;
                queryparam["kfullname"] = kfullname;
                queryparam["passtype"] = passtype;

                queryparam.CopyTo(chilAction.PageParams);
                chilAction.ExecuteMDI();
            };

        }
        /// <summary>
        /// 是否显示停用的资料
        /// </summary>
        static bool showStopped = false;
        /// <summary>
        /// 显示停用资料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowStopped(object sender, EventArgs e)
        {
            // The caption is the toggle state: the "show stopped" caption means stopped rows are
            // currently hidden, so a click switches to showing them and the caption flips.
            // showStopped is static, so all instances share it.
            showStopped = this.Form.GetControl<Button>("btnShowStopped").Text.ToString().Equals("显示停用资料") ? true : false;
            this.Form.GetControl<Button>("btnShowStopped").Text = showStopped ? "不显示停用资料" : "显示停用资料";
            bool bcanstop=false;
            bcanstop = this.Form.GetControl<Button>("btnEdit").IsEnabled;
            // btnStart visibility changes only when the modify permission enabled btnEdit.
            if (bcanstop)
            {
                this.Form.btnStart.IsVisible = showStopped ? true : false;
            }
            // The refresh sends a fresh HashObject holding just ifDeleted: 1 when stopped rows are
            // shown, 0 otherwise.
            IHashObject queryparam = new HashObject();
            queryparam["ifDeleted"] = showStopped ? 1 : 0;
            this.Form.grid.Pager.Refresh(queryparam);
        }
        /// <summary>
        /// 删除POS终端
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDelete(object sender, EventArgs e)
        {
            DataGrid grid = this.Form.GetControl<DataGrid>("grid");
            IList selectItems = grid.SelectedItems;
            UIUtils.CheckError(selectItems.Count == 0, "请勾选需要删除的POS终端");
            string posid = string.Empty;
            foreach (IHashObject data in selectItems)
            {
                // Every id gets a trailing comma, so ids A and B become "A,B,". That exact string
                // goes to both IsBinding and Delete.
                posid += data.GetValue<string>("posid") + ",";
            }
            this.Service.IsBinding(posid, (fullname) =>
            {
                // A non-empty fullname from IsBinding means a terminal is in use, so deletion
                // stops and the name is shown. Otherwise the user confirms, Delete runs, and the
                // page reloads only if the deletion succeeded.
                if (!String.IsNullOrEmpty(fullname))
                {
                    MessageBox.Show(string.Format("POS终端【{0}】已经被使用，不能删除", fullname), () =>{});
                }
                else
                {
                    MessageBoxConfirm.MessageBoxConfirmOkHandler confirmOK = () =>
                    {
                        this.Service.Delete(posid, (result2) =>
                        {
                            string message = result2 ? "POS终端已成功删除！" : "POS终端删除失败！";
                            MessageBox.Show(message, () =>
                            {
                                if (result2)
                                {
                                    grid.Pager.RefreshPage();
                                }
                            }
                            );
                        }
                        );
                    };
                    MessageBoxConfirm.ConfirmOk("确认删除选中的POS终端吗？", confirmOK);
                }
            });
        }

        #region 批结设置
        public void doSetBankCardItems(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PosBankCardSetAction)); 
            IList editdata = this.Form.grid.SaveData();
            //数据没准备好就退出
            if (editdata.Count < 1)
                return;
            IList selectedProductsIDs =this.Form.grid.SelectedItems;
            // This derives the same caption-based state as doShowStopped but as the string "0" or
            // "1".
            string showStopped = this.Form.GetControl<Button>("btnShowStopped").Text.ToString().Equals("显示停用资料") ? "0" : "1";
            action.PageParams["selecteditems"] = selectedProductsIDs;
            action.PageParams["isshowstop"] = showStopped;
            // These filters come from this page's own parameters, which doQueryCond sets when it
            // opens a result page; each defaults to "".
            action.PageParams["usercode"] = base.PageParams.GetValue<string>("usercode","");
            action.PageParams["fullname"] = base.PageParams.GetValue<string>("fullname", "");
            action.PageParams["kusercode"] = base.PageParams.GetValue<string>("kusercode","");
            action.PageParams["kfullname"] = base.PageParams.GetValue<string>("kfullname", "");
            action.ExecuteModal();
            // The page reloads on Closed however the dialog ended, whereas doEdit reloads only on
            // Ok.
            action.Form.Closed += (a,b)=>
            {
                this.Form.grid.Pager.RefreshPage();
            };
        }
        #endregion
        /// <summary>
        /// 启用POS
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBtnStart(object sender, EventArgs e)
        {
            IList selectedItems = this.Form.grid.SelectedItems;
            UIUtils.CheckError(selectedItems.Count == 0, "请勾选需要启用的POS终端");
            string posids = string.Empty;
            for (int i = 0; i < selectedItems.Count; i++)
            {
                IHashObject rowdata = (IHashObject)selectedItems[i];
                // Any selected row already in state "1" aborts the whole operation before the
                // service call. The message gives the row's 1-based position within the selection,
                // not within the grid.
                UIUtils.CheckError(rowdata.GetValue<string>("state") == "1", string.Format("第{0}行勾选的POS终端已启用，不能再次启用", (i + 1).ToString()));
                posids = posids + rowdata.GetValue<string>("posid") + ",";
            }
            this.Service.DoPOSStart(posids, (result) =>
            {
                // The page reloads after the message is dismissed, whether starting succeeded or
                // failed.
                Galbenia.Windows.Common.MessageBox.Show(result ? "启用POS成功" : "启用POS失败", () =>
                {
                    this.Form.grid.Pager.RefreshPage();
                });

            });
        }
        /// <summary>
        /// 停用POS
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBtnStop(object sender, EventArgs e)
        {
            IList selectedItems = this.Form.grid.SelectedItems;
            UIUtils.CheckError(selectedItems.Count == 0, "请勾选需要停用的POS终端");
            string posid = string.Empty;
            for (int i = 0; i < selectedItems.Count; i++)
            {
                IHashObject rowdata = (IHashObject)selectedItems[i];
                // Mirrors doBtnStart, but rejects rows already in the stopped state "2".
                UIUtils.CheckError(rowdata.GetValue<string>("state") == "2", string.Format("第{0}行勾选的POS终端已停用，不能再次停用", (i + 1).ToString()));
                posid = posid + rowdata.GetValue<string>("posid") + ",";
            }
            // Stopping needs an extra confirmation, because a stopped terminal can no longer
            // upload data to the server.
            MessageBox.ConfirmOk("即将停用选中的POS终端\n操作后该终端不能上传数据至服务器\n请确定该终端已上传所有交易数据", () =>
            {
                this.Service.DoPOSStop(posid, (result) =>
                {
                    MessageBox.Show(result ? "停用POS成功" : "停用POS失败", () =>
                    {
                        this.Form.grid.Pager.RefreshPage();
                    });
                });
            });
        }
        #region 页面
        protected override PosInfoQueryResultForm CreateForm()
        {
            // The layout comes from "Base/PosInfoQueryResult.gaml", which must define the grid and
            // the buttons this class reads by field or by name.
            return GamlReader.LoadForm<PosInfoQueryResultForm>("Base/PosInfoQueryResult.gaml");
        }
        #endregion
    }
}
