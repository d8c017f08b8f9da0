/*
 * Runs the branch list page: a grid of branches with actions to view, edit, start, stop, delete
 * and view history. View and edit open BranchInfoEditAction modally with different flags. History
 * opens BranchInfoQueryHistoryAction as an MDI page. After a child page closes or a service call
 * reports success, the grid's current page is refreshed so it shows the new state. Rows whose
 * state is 停用 are drawn in red. The selected row's state decides whether Start or Stop is visible,
 * and a toggle button switches whether stopped records are listed.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class BranchInfoQueryResultAction: PageAction<BranchInfoQueryResultForm, BranchInfoQueryResultServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

         
        }
        public void doView(Object sender, EventArgs e)
        {
            DataGrid myGrid = Form.GetControl<DataGrid>("grid");
            IHashObject data = myGrid.SelectedRowData;
            if (data == null) return;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(BranchInfoEditAction));
            // Flag 3 opens the edit page for viewing and doEdit passes 2. isstop is 1 when the
            // row's state is 停用 and 0 otherwise.
            action.PageParams["flag"] = 3;
            action.PageParams["branchid"] = data.GetValue<string>("branchid");
            action.PageParams["isstop"] = data.GetValue<string>("state") == "停用" ? 1 : 0;
            action.ExecuteModal(); 
            // The Closed handler is attached after ExecuteModal, and it reloads the current grid
            // page when the dialog closes.
            action.Form.Closed += (a, b) => { this.Form.grid.Pager.RefreshPage(); }; 
        }

        public void doEdit(Object sender, EventArgs e)
        {
            DataGrid myGrid = Form.GetControl<DataGrid>("grid");
            IHashObject data = myGrid.SelectedRowData;
            if (data == null) return;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(BranchInfoEditAction));
            action.PageParams["flag"] = 2;
            action.PageParams["branchid"] = data.GetValue<string>("branchid");
            action.PageParams["isstop"] = data.GetValue<string>("state") == "停用" ? 1 : 0;
            action.ExecuteModal();
            action.Form.Closed += (a, b) => { this.Form.grid.Pager.RefreshPage(); };
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        { 
            bool useTipBase = false;
            // Row tooltips are set up with useTipBase fixed to false.
            SetTipBaseTraveler traveler = new SetTipBaseTraveler(useTipBase);
            traveler.SetTipBase(sender, e);
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            doView(sender, e); 
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            if ((e.RowData as IHashObject).GetValue<string>("state") == "停用")
            {
                e.TextColor = "#FF0000";
            }

        }

        public void doQueryCond(object sender, EventArgs e)
        {
            // Applies the filter stored under the key "branchinfo" to the grid.
            FilterTraveler traveler = new FilterTraveler("branchinfo");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BranchInfoQueryResultAction));
            traveler.Filter(this.Form.grid);
        }


        /// <summary> 
        /// 是否显示停用资料
        /// </summary>
        static bool showStopped = false;
        /// <summary>
        /// showStopped is static, so all instances share it, and each click recomputes it from the
        /// button caption. A caption of 显示停用资料 gives true, switches the caption to 不显示停用资料 and
        /// sends ifDeleted = 1 to the pager; the next click reverses this.
        /// </summary>
        public void doShowStopped(object sender, EventArgs e)
        {
            showStopped = (Form.GetControl<Button>("btnShowStopped").Text.ToString().Equals("显示停用资料") ? true : false);

            Form.GetControl<Button>("btnShowStopped").Text = showStopped ? "不显示停用资料" : "显示停用资料";
            IHashObject paramData = new HashObject();
            paramData["ifDeleted"] = showStopped ? 1 : 0;
            Form.grid.Pager.Refresh(paramData);
        }

        public void doStart(Object sender, EventArgs e)
        {


            DataGrid grid = this.Form.GetControl<DataGrid>("grid");
            var data = grid.SelectedRowData;
            if (data == null) return;


            string state = data.GetValue<string>("state");
            
            // A row that is already 启用 is rejected before any service call.
            UIUtils.CheckError(state == "启用", "要启用的记录不存在！");
            

            string strDocumentCode = data.GetValue<string>("branchid");


            // ValidateStart runs synchronously before Start. When it returns false, only the
            // POS-binding message is shown and nothing is started.
            bool result = this.Service.ValidateStart(strDocumentCode);
            if (result)
            {
                IHashObject paraData = new HashObject();
                paraData["branchid"] = strDocumentCode;
                // The start time is taken from the client's local clock.
                paraData["starttime"] = System.DateTime.Now;
                this.Service.Start(paraData, (result2) =>
                {
                    if (result2)
                    {
                        MessageBox.Show("该记录已成功启用！", () =>
                        {
                            grid.Pager.RefreshPage();
                        });
                    }

                });
            }
            else
            {
                MessageBox.Show("该门店下未与POS终端绑定，请绑定后再启用", () =>
                { 
                });
            }
        }

        public void doStop(Object sender, EventArgs e)
        {
            DataGrid grid = this.Form.GetControl<DataGrid>("grid");

            var data = grid.SelectedRowData;
            if (data == null) return;


            string state = data.GetValue<string>("state");

            // Only a row in state 启用 can be stopped.
            UIUtils.CheckError(state != "启用", "要停用的记录不存在！");

            String strMessage  = "1.基本信息一旦停用就无法在系统中应用"+"\n\n"+
                                 "2.请慎重确认是否停用此基本信息"+"\n\n"+
                                 "3.[ 确定 ]即停用此信息"+ 
                                   "  [ 取消 ] 即放弃停用此信息";

            // Every check below runs inside the confirmation callback, so nothing is validated or
            // sent if the user cancels.
            MessageBoxConfirm.ConfirmOk(strMessage,()=>
            { 
                String branchid = data.GetValue<String>("branchid");
                ////这段代码判断门店是否绑定了pos终端
                bool result = Service.ValidateBandingPos(branchid);
                // A branch that still has a bound POS terminal is refused, and the stop request is
                // never sent.
                if (result == true)
                {
                    MessageBox.Show("该门店下关联有POS终端，请取消绑定后再停用", () =>
                    {
                    });
                    return;
                }

                bool resultValidateShift = false;


                //停用时不判断是否有业务未完成
                if (resultValidateShift)
                {
                    MessageBox.Show("该门店下有未处理完业务数据\n\n请完成业务操作后再停用门店", () =>
                    {
                    });
                 
                }
                else
                {
                    
                    IHashObject paraData = new HashObject();
                    paraData["branchid"] = branchid;
                    // Stop receives the whole selected row. The grid refreshes only when the
                    // service reports true; a false result shows nothing.
                    this.Service.Stop(data, (result2) =>
                        {
                            if (result2)
                            {
                                MessageBox.Show("该记录已成功停用！", () =>
                                {
                                    grid.Pager.RefreshPage();
                                });
                            }

                        });
                }

             });
        }
         


        #region

        public void doDelete(Object sender, EventArgs e)
        {
            DataGrid grid = this.Form.GetControl<DataGrid>("grid");
            var data = grid.SelectedRowData;
            if (data == null) return;
            var id = data.GetValue<string>("branchid");

            bool result =false;
            if (result == true)
            {
                MessageBox.Show("该门店已经被使用，不能删除", () =>
                {
                });
                return;
            }
              
                    // The delete is sent by branchid. A success or failure message is shown, and
                    // the grid is refreshed after either one is dismissed.
                    this.Service.Delete(id,
                    (result3) =>
                    {
                    string strResult = result3 ? "该记录已成功删除！": "该记录删除失败！";
                        MessageBox.Show(strResult, () =>
                        {
                            grid.Pager.RefreshPage();
                        });
                    });
        }

     
        #endregion


        //选择表格中的记录
        public void DoSelectionChanged(object sender, EventArgs e)
        {
            var data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            // Rows in state 停用 or 新建 show Start and hide Stop; any other state does the reverse.
            // With no selection, the buttons keep their last visibility.
            if (data.GetValue<string>("state") == "停用" || data.GetValue<string>("state") == "新建")
                {
                this.Form.btnStart.IsVisible = true;
                this.Form.btnStop.IsVisible = false;
            }
            else
            {
                this.Form.btnStart.IsVisible = false;
                this.Form.btnStop.IsVisible = true;
            }
        }

        public void doQueryHistory(object sender, EventArgs e)
        {
            DataGrid myGrid = Form.GetControl<DataGrid>("grid");
            IHashObject data = myGrid.SelectedRowData;
            if (data == null) return;
 
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BranchInfoQueryHistoryAction));
            // The whole selected row is copied into the history page's parameters, and the page
            // opens as an MDI window instead of a modal one.
            data.CopyTo(action.PageParams);
            action.ExecuteMDI();
            action.Form.Closed += (a, b) => { this.Form.grid.Pager.RefreshPage(); };
        }

        public BranchInfoQueryResultAction(BranchInfoQueryResultForm form)
            : base(form)
        {

        }

        public BranchInfoQueryResultAction()
        {

        }

        protected override BranchInfoQueryResultForm CreateForm()
        {
            // The page layout is loaded from this gaml resource.
            return GamlReader.LoadForm<BranchInfoQueryResultForm>("Base/BranchInfoQueryResult.gaml");
        }

    }
}
