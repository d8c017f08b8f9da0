/*
 * Maintains records that pair a btype with an optional stype and a limitday.
 * IntercourseSettingAction shows them in a grid, and its add, edit and delete buttons are shown
 * only when the matching Limit flag allows them. Add and edit open IntercourseSettingEditAction
 * modally, passing the mode and, for edits, the selected row's values through PageParams. When the
 * editor closes with OK, the list page reads the editor's form data and sends it to its service's
 * SaveData. The numeric reply goes to ShowAlertMessage, which also refreshes the grid. Delete asks
 * for confirmation first and sends only the row id.
 */
using System;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Stat.Proxy;
namespace CarpaClient.QP.Stat
{
    public class IntercourseSettingEditAction : PageAction<IntercourseSettingEditForm,IntercourseSettingEditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Ctrl+S is bound to the same validation path as the OK button, so the keyboard cannot
            // skip the required-field check.
            CarpaBrowser.RegisterHotKeyMethod(this.Form, Shortcut.CtrlS , DoCtrlS);
        }
        void DoCtrlS()
        {
            dook();
        }
        public void doOk(object sender, EventArgs e)
        {
            dook();
        }
      void dook()
        {
            // When SysData.IfSType is set, stype is required as well as btype and limitday.
            // Otherwise only btype and limitday must be non-empty. In both branches the condition
            // passed to CheckError is true when any required text is empty.
            if (SysData.IfSType)
            {
                UIUtils.CheckError(!(this.Form.btype.Text != "" && this.Form.stype.Text != "" && this.Form.limitday.Text != ""), "请填写所有信息");
            }
            else
            {
                UIUtils.CheckError(!(this.Form.btype.Text != "" && this.Form.limitday.Text != ""), "请填写所有信息");
            }
            this.Form.DoOk();
        }
        public IntercourseSettingEditAction(IntercourseSettingEditForm form) : base(form) { }
        public IntercourseSettingEditAction() { }
        protected override IntercourseSettingEditForm CreateForm()
        {
            return GamlReader.LoadForm<IntercourseSettingEditForm>("QP/Stat/IntercourseSettingEdit.gaml");
        }
    }

    public class IntercourseSettingAction : PageAction<IntercourseSettingForm,IntercourseSettingServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
            // Each button's visibility follows its own permission flag, so a user may, for
            // example, see Edit without Add.
            Form.btnAddNew.IsVisible = Limit.LIMIT_INTERCOURSE_EARLYWARNING_ADDNEW;
            Form.btnDelete.IsVisible = Limit.LIMIT_INTERCOURSE_EARLYWARNING_DELETE;
            Form.btnEdit.IsVisible = Limit.LIMIT_INTERCOURSE_EARLYWARNING_EDIT;
        }
        public void doFormLoaded(object sender, System.EventArgs e)
        {
        }
        public void doAdd(object sender, EventArgs e)
        {
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(IntercourseSettingEditAction));
            // A new record carries a null id and the "Add" controltype, which tells the editor
            // that no existing row is being changed.
            action.PageParams["btypename"] = "rtbtype"; 
            action.PageParams["controltype"] = "Add"; 
            action.PageParams["id"] = null;            
            action.ExecuteModal(); 
            // The save runs inside the editor's Ok event, so cancelling the editor sends nothing
            // to the service.
            action.Form.Ok += delegate(object sender2, CancelEventArgs e2)
            {
                IHashObject editdata = action.Form.SaveData();
                base.Service.ShowWaiting(base.Form, "正在保存，请稍等");
                // The int reply is passed to ShowAlertMessage together with the codes "1,2" and
                // the comma-separated message text. Code 2 also refreshes the grid.
                Service.SaveData(editdata, delegate(int r)
                {
                    new ShowAlertMessage(r, "1,2","存在重复记录，请检查后重试,添加已成功").doShowMessageRefreshPage(2, base.Form.grid);
                });
            };
        }
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(IntercourseSettingEditAction));
            // Edit copies the selected row's ids, full names, limitday and id into PageParams, so
            // the editor opens pre-filled and the save targets that id.
            action.PageParams["btypename"] = "rsbtype";
            action.PageParams["btypeid"] = row["btypeid"];
            action.PageParams["dealbfullname"] = row["btypeid_fullname"]; 
            action.PageParams["stypeid"] = row["stypeid"];
            action.PageParams["sfullname"] = row["stypeid_fullname"];
            action.PageParams["limitday"] = row["limitday"];
            action.PageParams["id"] = row["id"];
            action.PageParams["controltype"] = "Edit";            
            action.ExecuteModal(); 
            action.Form.Ok += delegate(object sender2, CancelEventArgs e2)
            {
                IHashObject editdata = action.Form.SaveData();
                base.Service.ShowWaiting(base.Form, "正在保存，请稍等");
                Service.SaveData(editdata, delegate(int r)
                {
                    new ShowAlertMessage(r, "1,2","存在重复记录,修改已成功").doShowMessageRefreshPage(2, base.Form.grid);
                });
            };
        }
        public void doDelete(object sender, EventArgs e)
        {
            IHashObject obj;
            obj = Form.grid.SelectedRowData;
            // Nothing happens when no row is selected or the selected row is empty.
            if (obj == null || obj.Count <= 0)
                return;
            MessageBoxConfirm.ConfirmOk("确定删除此信息？", delegate()
            {
                // The id is cast straight to int. The reply codes "0,2" select the message, and
                // code 2 refreshes the grid.
                Service.Delete((int)obj["id"], delegate(int r)
                {
                    new ShowAlertMessage(r, "0,2", "执行算法出错,删除成功").doShowMessageRefreshPage(2, base.Form.grid);
                });
            });
        }
        public void doRowDbClick(object sender, EventArgs e)
        {
            // A double-click bypasses the Edit button's visibility, so the edit permission is
            // checked again here before doEdit runs.
            if (!Limit.LIMIT_INTERCOURSE_EARLYWARNING_EDIT)
            {
                MessageBox.Show("你暂无此权限，请联系系统管理员");
                return;
            }
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            doEdit(sender, e);
        }
                
        public IntercourseSettingAction(IntercourseSettingForm form) : base(form) { }
        public IntercourseSettingAction() { }
        protected override IntercourseSettingForm CreateForm()
        {
            return GamlReader.LoadForm<IntercourseSettingForm>("QP/Stat/IntercourseSetting.gaml");
        }
    }
}
