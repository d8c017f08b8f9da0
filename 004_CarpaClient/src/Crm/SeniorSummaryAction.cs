/*
 * Shows schedule records in a grid with query, modify and delete commands. doQuery opens
 * ScheduleQueryAction and, on Ok, takes its saved data, copies topic into title, keeps a clone in
 * the form's param field and refreshes the pager with it. doModity refreshes with that stored
 * param, or without parameters when no query has been run. doSelectionChanged enables delete only
 * for rows whose creator matches the form's id.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Crm.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Crm
{
    public class SeniorSummaryAction : PageAction<SeniorSummaryForm, SeniorSummaryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doQuery(object sender, EventArgs e)
        {
            var frmAction = ObjectFactory.Create<PageAction>(typeof(ScheduleQueryAction));
            frmAction.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) => {
                var param=frmAction.Form.SaveData();
                // The query form's topic value is also passed under the key title.
                param["title"]=param["topic"];
                // This stored clone is what doModity later refreshes with.
                this.Form.param.Value = param.Clone();
                this.Form.grid.Pager.Refresh(param);
            });
            frmAction.ExecuteModal();
        }
        public void doDelete(object sender, EventArgs e)
        {
            var data = Form.grid.SelectedRowData;
            if (data == null) return;
            var index = Form.grid.SelectedRowIndex;
            // The confirmation names the record's title. The id is unboxed with an (int) cast, so
            // an id stored as another type throws InvalidCastException.
            MessageBoxConfirm.ConfirmOk("您正要删除 " + data["title"] + " ，本操作将永久删除该记录，请确认！", new MessageBoxConfirm.MessageBoxConfirmOkHandler(delegate
            {
                this.Service.DeleteSchedule ((int)data["id"], result =>
                {
                    MessageBoxShowClosedHandler handler = null;
                    // On success, the row is removed only after the message box is closed. On
                    // failure, the grid is left unchanged.
                    if (result)
                    {
                        handler = () =>
                        {
                            this.Form.grid.DeleteRow(index);
                        };
                        MessageBox.Show("删除成功",handler);
                    }
                    else
                    {
                        MessageBox.Show("日程删除失败");
                    }
                });

            }));
        }
        public void doModity(object sender, EventArgs e)
        {
            var frmAction = ObjectFactory.Create<PageAction>(typeof(ScheduleAction));
            var data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            frmAction.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                // A null param means doQuery has not stored a filter yet, so the pager refreshes
                // without parameters.
                var res = (IHashObject)this.Form.param.Value;
                if (res == null)
                {
                    this.Form.grid.Pager.Refresh();
                }
                else
                {
                    this.Form.grid.Pager.Refresh(res);
                }
            });
            // The row id is passed as stored, without conversion, and view and oa are both set to
            // 0.
            frmAction.PageParams["id"] = data["id"];
            frmAction.PageParams["view"] = 0;
            frmAction.PageParams["oa"] = 0;
            frmAction.ExecuteModal();
        }
        public void doSelectionChanged(object sender, EventArgs e)
        {
            var data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            // Both values are compared as strings, so a creatortypeid of 5 matches an id of "5"
            // and enables delete.
            this.Form.btnDelete.IsEnabled = data["creatortypeid"].ToString() == Form.id.Value.ToString();
        }
        #region 初始化
        public SeniorSummaryAction(SeniorSummaryForm form)
            : base(form)
        {
        }
        public SeniorSummaryAction()
        {
        }
        protected override SeniorSummaryForm CreateForm()
        {
            return GamlReader.LoadForm<SeniorSummaryForm>(@"Crm/SeniorSummary.gaml");
        }
        #endregion
        #region 功能
        #endregion
        #region 事件响应
        #endregion
    }
}
