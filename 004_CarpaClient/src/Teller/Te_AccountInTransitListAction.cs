/*
 * Lists unreconciled teller account items in a paged grid. The operator can edit one through the
 * Te_AccountInTransitAction dialog, or delete one after confirming. Initialize uses the "isinit"
 * parameter, the permissions and the server's "iffinish" flag to decide whether modify and delete
 * are available. The grid reloads after the modify dialog closes or after a delete succeeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using CarpaServer.Teller.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient.Teller
{
	public class Te_AccountInTransitListAction : ReportBasePager<Te_AccountInTransitListForm,Te_AccountInTransitListServiceProxy>
	{
		public Te_AccountInTransitListAction (Te_AccountInTransitListForm form) : base(form) { }
		public Te_AccountInTransitListAction() { }
		
		protected override Te_AccountInTransitListForm CreateForm()
        {
            return GamlReader.LoadForm<Te_AccountInTransitListForm>("Teller/Te_AccountInTransitList.gaml");
        }
		public override void Initialize()
        {
        	base.Initialize();
        	// isinit defaults to 0 when it is absent. Modify and delete each need their
        	// permission, plus either isinit 0, or isinit 1 while iffinish is false. For example,
        	// isinit 1 with iffinish true disables both, and any other isinit value disables them
        	// too. Because of short-circuiting, iffinish is read only when isinit is 1.
        	int isinit = PageParams.ContainsKey("isinit")?PageParams.GetValue<int>("isinit"):0;
        	Form.grid.AllowExport = Limit.LIMIT_TELLER_PENDING_EXPORT;
            Form.modify.IsEnabled = Limit.LIMIT_TELLER_PENDING_MODIFY && ((isinit==1 && !(bool)ServerContext["iffinish"]) || isinit == 0);
            Form.delete.IsEnabled = Limit.LIMIT_TELLER_PENDING_DEL && ((isinit==1 && !(bool)ServerContext["iffinish"]) || isinit == 0);
        }
        #region 权限
        public override bool ExportLimit()
        {
            return Limit.LIMIT_TELLER_PENDING_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_TELLER_PENDING_PRINT;
        }
		#endregion
        internal void DoModify(object sender, EventArgs e)
        {
        	PageAction action = ObjectFactory.Create<PageAction>(typeof(Te_AccountInTransitAction));
        	// type and isinit come from the list form's own fields, before the selected row is
        	// checked. If no row is selected, the method returns and the dialog is never shown.
        	IHashObject data = Form.SaveData(false,true);
        	action.PageParams["type"] = data["type"];
        	action.PageParams["isinit"] = data["isinit"];
        	IHashObject tempData = Form.grid.SelectedRowData;
        	if (tempData == null) return;
        	action.PageParams["stypeid"] = tempData["stypeid"];
        	action.PageParams["accountnumber"] = tempData["accountnumber"];
        	action.PageParams["usercode"] = tempData["id"];
        	action.PageParams["fullname"] = tempData["fullname"];
        	action.PageParams["afullname"] = tempData["afullname"];
        	action.PageParams["rowid"] = tempData["rowid"];
        	// The edit dialog receives the row as a one-entry details list with several keys
        	// renamed: summary becomes explain, etypeid becomes typeid, and efullname becomes
        	// fullname. fsettleid and fsettleno fall back to 0 and an empty string when the row
        	// lacks them.
        	IList  detaillist = new HashObjectList();
        	IHashObject detail = new HashObject();
        	detail["rowid"] = tempData["rowid"];
        	detail["createdate"] = tempData["createdate"];
        	detail["explain"] = tempData["summary"];
        	detail["typeid"] = tempData["etypeid"];
        	detail["fullname"] = tempData["efullname"];
        	detail["fsettleid"] = tempData.ContainsKey("fsettleid")?tempData["fsettleid"]:0;
        	detail["fsettleno"] = tempData.ContainsKey("fsettleno")?tempData["fsettleno"]:"";
        	detail["fdebit"] = tempData["fdebit"];
        	detail["fcredit"] = tempData["fcredit"];
        	detaillist.Add(detail);
        	action.PageParams["details"] = detaillist;
        	// The Closed handler is attached before ExecuteModal, so the grid pager refreshes once
        	// the dialog closes.
        	action.Form.Closed+=Form_Closed;
        	action.ExecuteModal();
        }
        void Form_Closed(object sender, EventArgs e)
        {
            Form.grid.Pager.Refresh();
        }
        internal void DoDelete(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
                return;
            // The row is captured before the confirmation, and deletion happens only when OK is
            // chosen. The success callback shows the message and refreshes the grid.
            MessageBoxConfirm.ConfirmOk("是否确定删除此未达账项记录?", new MessageBoxConfirm.MessageBoxConfirmOkHandler(delegate()
            {
                IHashObject _data = data;
                Service.DeleteData(_data, () =>
                {
                    new MessageBoxDelegate().doMessageBoxRefreshGrid("删除成功！", Form.grid);
                });
            }));
        }
	}
}
