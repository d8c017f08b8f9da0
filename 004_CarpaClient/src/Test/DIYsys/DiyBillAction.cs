/*
 * Manages a paged list of DIY bill definitions in the DiyBillIndexMrg grid. Buttons are shown by
 * permission, and the handlers modify, delete, query, and open details or history for the selected
 * row, keyed by its "indexid". Modify and delete first ask the server through isModify or isDel
 * and continue in the callback, so each step runs only after the previous reply arrives. The
 * query, detail and history actions open modal pages whose parameters come from the selection.
 */
using System;
using CarpaClient.Test.DiyUi;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using CarpaServer.Test.DIYsys.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Carpa.Net;

namespace CarpaClient.Test.DIYsys
{
	public class DiyBillAction : ReportBasePager<DiyBillForm,DiyBillServiceProxy>
	{
		public DiyBillAction(DiyBillForm form)
			: base(form)
		{
		}
		
		public DiyBillAction()
        {
        }
		
		public override void Initialize()
        {
        	base.Initialize();
            Form.btnModify.IsVisible = Limit.LIMIT_DIYPEIZHI_BILL_EDIT ;
            Form.btnDel.IsVisible = Limit.LIMIT_DIYPEIZHI_BILL_DELETE ;
        }
        protected override CarpaClient.Test.DIYsys.DiyBillForm CreateForm() 
        {
            return GamlReader.LoadForm<DiyBillForm>("Test/DIYsys/DiyBill.gaml");
        }
		#region 权限
        public override bool ExportLimit()
        {
            return Limit.LIMIT_DIYPEIZHI_BILL_EXPORT ;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_DIYPEIZHI_BILL_PRINT ;
        }
        #endregion
        #region//修改
        public void doModifyBill(object sender, System.EventArgs e)
        {
            if (Form.DiyBillIndexMrg.SelectedRowData == null)
                return;
            // A new HashObject carries indexid to isModify. The server reply is copied into it,
            // "check" is taken from checkfullname, and the combined data becomes the parameters of
            // the DiySystem page.
            IHashObject data = new HashObject();
            data["indexid"] = Form.DiyBillIndexMrg.SelectedRowData["indexid"].ToString();
            Service.isModify(data["indexid"].ToString(), (ismodify) =>
            {
                ismodify.CopyTo(data);
                data["check"] = data.GetValue<string>("checkfullname");
                PageManager.ShowPage("Test/DiyUi/DiySystem.xaml", data);
            });
        }
        #endregion
        #region//删除
        public void DelBill(object sender, System.EventArgs e)
        {
            IHashObject data = Form.DiyBillIndexMrg.SelectedRowData;
            if (data == null)
                return;
            string msg = "确认删除此信息吗？\n\n [ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息";
            // The confirmation appears only after isDel replies, and Delete runs only when OK is
            // chosen.
            Service.isDel(data["indexid"].ToString(), (ismodify) =>
            {
                MessageBoxConfirm.ConfirmOk(msg, new MessageBoxConfirm.MessageBoxConfirmOkHandler(delegate()
                {
                    IHashObject obj = data;
                    Service.Delete(obj, i =>
                    {
                        // A result of -1 means the bill is already used in a sales outbound bill,
                        // so the message is shown and the grid is refreshed. 0 means success, and
                        // the row is removed from the grid locally without a reload. Any other
                        // value produces no message.
                        switch (i)
                        {
                            case -1:
                                new MessageBoxDelegate().doMessageBoxRefreshGrid("该单据已经在销售出库单中使用，不能删除！", Form.DiyBillIndexMrg);
                                break;
                            case 0:
                                MessageBox.Show("删除成功！", delegate()
                                {
                                    Form.DiyBillIndexMrg.DeleteSelectedRow();
                                });
                                break;
                        }
                    }
                    );
                }));
            });
        }
        #endregion
        public void doShowQuery(object sender, System.EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QueryDiyBillAction));
            action.PageParams["notre"] = "1";
            action.ExecuteModal();
            // The Ok handler saves the query form's data and reloads the grid with it through
            // GridPagerRefresh.
            action.Form.Ok += (sender1, e1) =>
            {//总是执行刷新
                IHashObject data = action.Form.SaveData();
                GridPagerRefresh.doGridPagerRefresh(data, "", "", Form.DiyBillIndexMrg);
            };
        }
        public void doShowDetail(object sender, System.EventArgs e)
        {
            if (Form.DiyBillIndexMrg.SelectedRowData == null)
                return;
            PageAction modal = ObjectFactory.Create<PageAction>(typeof(DiyDetailAction));
            // The selected row's indexid goes to the detail page as billnumberid.
            modal.PageParams["billnumberid"] = Form.DiyBillIndexMrg.SelectedRowData["indexid"].ToString();
            // Convert.ToString is used here, so a null "remark" value becomes an empty string.
            modal.PageParams["Comment"] = Convert.ToString(Form.DiyBillIndexMrg.SelectedRowData["remark"]);
            modal.ExecuteModal();
        }
        //弹出明细
        public void doShowBillDetail(object sender, System.EventArgs e)
        {
            // doShowDetail does not use its sender or event arguments, so nulls are passed.
            doShowDetail(null, null);
        }
        //查看操作历史
        public void doShowHistory(object sender, System.EventArgs e)
        {
            PageAction modal = ObjectFactory.Create<PageAction>(typeof(DiyHistoryAction));
            if (Form.DiyBillIndexMrg.SelectedRowData == null)
                return;
            // History is keyed by the same indexid, under the parameter name BillNumberId.
            modal.PageParams["BillNumberId"] = Form.DiyBillIndexMrg.SelectedRowData["indexid"].ToString();
            modal.ExecuteModal();
        }
    }
}
