/*
 * Lists business categories for one bill type in a paged grid and lets the user search, add, edit,
 * delete or pick one. Initialize copies the BillType page parameter into typename, and searches,
 * adds and edits all reuse that text. doAdd and doEdi open OtherOperationSortEdiAction modally
 * with flag "a" or "m" and reload the current grid page on OK. doEdi also hands the edited full
 * name and row id to the afterEditDataHanlder callback. doBtnSelectClick stores the chosen row in
 * ReturnRowData and closes with OK so the opener can read it.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CommonAttribute;

using CarpaServer.OtherInOutBill.Proxy;


namespace CarpaClient.OtherInOutBill
{
    [ExtendMap]
    public class OtherOperationSortListAction : PageAction<OtherOperationSortListForm, OtherOperationSortListServiceProxy>
    {
        #region 公共变量
        /// <summary>
        /// Row chosen through doBtnSelectClick; it stays null until a selection is confirmed.
        /// </summary>
        private IHashObject _returnRowData;
        /// <summary>
        /// Callback arguments are the full name from the edit form and the id of the edited row.
        /// </summary>
        public delegate void AfterEditDataHanlder(string fullname, string id);
        private AfterEditDataHanlder _afterEditDataHanlder;
        #endregion


        #region 公共属性
        public IHashObject ReturnRowData
        {
            set { this._returnRowData = value; }
            get { return this._returnRowData; }
        }

        public AfterEditDataHanlder afterEditDataHanlder
        {
            set { this._afterEditDataHanlder = value; }
            get { return this._afterEditDataHanlder; }
        }


        #endregion

        #region 页面初始化
        public override void Initialize()
        {
            base.Initialize();
            // The opener's BillType becomes the visible type name; doSerch, doAdd and doEdi read
            // it back from typename.
            Form.typename.Text = PageParams.GetValue<string>("BillType").ToString();
            HashObject param = new HashObject();
            param.Add("Serch", PageParams.GetValue<string>("Serch").ToString());
            Form.ActiveControl  ="grid";
        }



        #endregion

        /// <summary>
        /// The filter text and the bill type go to the pager together, so a search stays limited to
        /// the current type.
        /// </summary>
        public void doSerch(object sender, EventArgs e)
        {
            HashObject param = new HashObject();
            param.Add("Serch", Form.filter.Text);
            param.Add("BillType", Form.typename.Text);
            Form.grid.Pager.Refresh(param);
        }



        public void dodelete(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            string mess = "确认删除此信息吗？\n\n [ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息";
            // Ids 1 and 2 are system categories and are refused with an error before the
            // confirmation box appears.
            UIUtils.CheckError(data.GetValue<int>("id") == 1 || data.GetValue<int>("id") == 2, "系统类别不能删除！");
            MessageBoxConfirm.ConfirmOk(mess,
                delegate()
                {
                    Service.Delete(data, delegate(int i)
                    {
                        // A result of -1 means the type is already in use, so a message is shown
                        // and the grid is refreshed. A result of 0 means success. Any other value
                        // does nothing here.
                        switch (i)
                        {
                            case -1:
                                (new MessageBoxDelegate()).doMessageBoxRefreshGrid("该业务类型已经使用，不能删除！", Form.grid);
                                break;
                            case 0:
                                MessageBox.Show("该业务类型删除成功！",
                                delegate()
                                {
                                    // The row is removed from the grid only after the user
                                    // dismisses the success message, without reloading from the
                                    // server.
                                    Form.grid.DeleteSelectedRow();
                                });
                                break;
                        }
                    }
                        );

                });
        }

        public void doAdd(object sender, EventArgs e)
        {
            PageAction frmAction = Plug.ObjectFactory.Create<PageAction>(typeof(OtherOperationSortEdiAction));
            frmAction.PageParams["BillType"] = Form.typename.Text;
            frmAction.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid", "");
            // Flag "a" opens the edit form in add mode, and doEdi passes "m". stypeid falls back
            // to an empty string when the opener did not set it.
            frmAction.PageParams["flag"] = "a";
            frmAction.ExecuteModal();
            frmAction.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                Form.GetControl<DataGrid>("grid").Pager.RefreshPage();
            };
        }


        /// <summary>
        /// A row whose deleted field is 1 is drawn in the stop colour; doBtnSelectClick also
        /// refuses to select such a row.
        /// </summary>
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = Base.BaseUtilsClient.stopColor();
            }
        }
        public void doEdi(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            PageAction frmAction = Plug.ObjectFactory.Create<PageAction>(typeof(OtherOperationSortEdiAction));
            // The selected row's fields are copied into the page parameters so the edit form opens
            // already filled in.
            frmAction.PageParams["id"] = data.GetValue<string>("id");
            frmAction.PageParams["atypeid"] = data.GetValue<string>("atypeid");
            frmAction.PageParams["atypename"] = data.GetValue<string>("atypename");
            frmAction.PageParams["atypeid1"] = data.GetValue<string>("atypeid1");
            frmAction.PageParams["atypename1"] = data.GetValue<string>("atypename1");
            frmAction.PageParams["inouttype"] = data.GetValue<string>("inouttype");
            frmAction.PageParams["fullname"] = data.GetValue<string>("fullname");
            frmAction.PageParams["BillType"] = Form.typename.Text;
            frmAction.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid", "");
            frmAction.PageParams["flag"] = "m";
            frmAction.ExecuteModal();
            frmAction.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                // On OK, any listener receives modifyfullname from the edit action and the id of
                // the row captured before editing. The current page is then reloaded.
                if (afterEditDataHanlder != null)
                {
                    afterEditDataHanlder(
                        ((OtherOperationSortEdiAction)frmAction).modifyfullname,
                        data.GetValue<string>("id"));
                }

                Form.GetControl<DataGrid>("grid").Pager.RefreshPage();
            };
        }

        public void doBtnSelectClick(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            UIUtils.CheckError(data.GetValue<int>("deleted") == 1, "该业务类别所关联的会计项目被停用，不允许选择！");
            // The row is stored before DoOk so that whoever handles OK can read the picked row.
            ReturnRowData = data;
            Form.DoOk();
        }
        #region 构造函数
        public OtherOperationSortListAction(OtherOperationSortListForm form)
            : base(form)
        {

        }
        public OtherOperationSortListAction() { }
        #endregion

        #region OtherOperationSortListForm CreateForm()
        protected override OtherOperationSortListForm CreateForm()
        {
            return GamlReader.LoadForm<OtherOperationSortListForm>("OtherInOutBill/OtherOperationSortList.gaml");
        }
        #endregion
    }
}
