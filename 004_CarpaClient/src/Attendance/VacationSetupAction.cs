/*
 * Lists vacation setups in a paged report grid and opens VacationEditAction as a modal dialog to
 * add, copy or modify an entry. It passes PageParams["otype"] as "a" or "m", and after each dialog
 * doClosedRefreshPage refreshes the grid. Delete asks for confirmation, sends only the row id to
 * DelData, and refreshes once the service calls back. Export, print and edit rights come from
 * Limit flags.
 */
using System;
using System.Windows.Controls;
using CarpaClient.Attendance;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaServer.Attendance.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using System.Windows;
using Carpa.Collections;

namespace CarpaClient.Attendance
{
    public class VacationSetupAction : ReportBasePager<VacationSetupForm, VacationSetupServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
             ((Galbenia.Windows.Controls.DataGrid)this.Form.grid).FindColumn("stypeid").IsVisible=SysData.IfSType;
            ((Galbenia.Windows.Controls.DataGrid)this.Form.grid).Columns["stypeid"].IsVisible = SysData.IfSType;
        }
        public override bool ExportLimit()
        {
            return CarpaClient.Limit.LIMIT_TIMEWORK_HOLODY_SET_EXPORT;
        }
        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_TIMEWORK_HOLODY_SET_PRINT;
        }

        public void doAdd(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VacationEditAction));
            // A new entry starts with no parameters except otype "a", so the editor opens empty in
            // add mode.
            action.PageParams["otype"] = "a";
            action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, action);
        }
        public void doeplicate(object sender, EventArgs e)
        {
            IHashObject row = ((Galbenia.Windows.Controls.DataGrid)this.Form.grid).SelectedRowData;
            if (row == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VacationEditAction));
            // The selected row becomes the editor's parameters, so setting otype below also writes
            // into that row object. With no selection the copy does nothing.
            action.PageParams = row;
            // The name is copied from the grid's stypeid_fullname key to sfullname, but only when
            // the row has that key.
            if (action.PageParams.ContainsKey("stypeid_fullname")) action.PageParams["sfullname"] = action.PageParams["stypeid_fullname"];
            // A copy opens in add mode, carrying the source row's values as its starting point.
            action.PageParams["otype"] = "a";
            action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, action);
        }

        public void doModify(object sender, EventArgs e)
        {
            // Without the edit permission the handler returns without opening anything.
            if (!CarpaClient.Limit.LIMIT_TIMEWORK_HOLODY_SET_EDIT) return;
            IHashObject row = ((Galbenia.Windows.Controls.DataGrid)this.Form.grid).SelectedRowData;
            if (row == null) return;
            // Here the name is copied without a key check and written straight into the selected
            // row, which then becomes the editor's parameters.
            row["sfullname"] = row["stypeid_fullname"];
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VacationEditAction));
            action.PageParams = row;
            action.PageParams["otype"] = "m";
            
            action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, action);
        }

        public void doDel(object sender, EventArgs e)
        {
            IHashObject row = ((Galbenia.Windows.Controls.DataGrid)this.Form.grid).SelectedRowData;
            if (row == null) return;
            MessageBoxConfirm.ConfirmOk("请慎重确认是否删除此基本信息\n\n[ 确定 ]即删除此信息 [ 取消 ] 即放弃删除此信息",
                () =>
                {
                    IHashObject info = new Carpa.Collections.HashObject();
                    // Only the id, turned into a string, is sent, and the rest of the row is not
                    // passed to the service.
                    info["id"] = row["id"].ToString();
                    this.Service.ShowWaiting(this.Form, "请稍候...");
                    this.Service.DelData(info,
                        () =>
                        {
                            // The success message and the grid refresh both run from the DelData
                            // callback, after the service reports completion.
                            new MessageBoxDelegate().doMessageBoxRefreshGrid("基本信息删除成功！", this.Form.grid);
                        });
                   
                });
        }
        public VacationSetupAction(VacationSetupForm form)
             : base(form)
        { }
        public VacationSetupAction()
             : base()
        { }

        protected override VacationSetupForm CreateForm()
        {
            return GamlReader.LoadForm<VacationSetupForm>("Attendance/VacationSetup.gaml");
        }

       

    }

}
