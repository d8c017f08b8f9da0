/*
 * Looks up the bills linked upstream or downstream of one voucher and opens the one the user
 * picks. ShowForm asks the service for the list and handles the result in a callback. An empty
 * list shows a message, and a single entry opens that bill directly. Two or more entries fill the
 * grid and show this form as a modal dialog, where double-clicking a row opens that bill and
 * closes the dialog with OK. queryflag picks the upstream or downstream wording, and the calling
 * page's IsKeyPressed flag is cleared on each branch of the callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.BillRunner;
using CarpaServer.Common.Proxy;
using CarpaClient;
using CarpaServer.Base.Proxy;
using CarpaClient.Bill;
using CarpaServer.Bill.Proxy;


namespace CarpaClient.Base
{
    /// <summary>
    /// UnionQuerySelectAction
    /// </summary>
    public class UnionQuerySelectAction : PageAction<UnionQuerySelectForm, UnionQuerySelectServiceProxy>
    {
        /// <summary>
        /// operatorid, right and vchcode are passed unchanged to GetUnionQueryList; vchtype is sent
        /// as its int value.
        /// </summary>
        private string operatorid;
        private int right;
        private VchType vchtype;
        private int vchcode;
        /// <summary>
        /// 0 selects the upstream wording for the title and messages; any other value selects the
        /// downstream wording.
        /// </summary>
        private int queryflag;
        /// <summary>
        /// Calling page whose IsKeyPressed flag is reset once the lookup has been handled; it may
        /// be null, so every use is guarded.
        /// </summary>
        private GoodsBasePageForm form;
        public IHashObject returnParams { get; protected set; }
        public bool UnionQuery { get; protected set; }

        /// <summary>
        /// proxy
        /// </summary>
        BillWebServiceProxy proxy = new BillWebServiceProxy();
        /// <summary>
        /// 构造器
        /// </summary>
        public UnionQuerySelectAction(string operatorid, int right, VchType vchtype, int vchcode, int queryflag, GoodsBasePageForm form)
        {
            this.operatorid = operatorid;
            this.right = right;
            this.vchtype = vchtype;
            this.vchcode = vchcode;
            this.queryflag = queryflag;
            this.form = form;
        }

        public override void Initialize()
        {

            base.Initialize();
            // A row double-click goes through DoSelectClick, which opens the bill and closes the
            // dialog.
            this.Form.Grid.RowDoubleClick += new EventHandler(Grid_RowDoubleClick);
            this.Form.Grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(DoRowRendering);
            // The chained assignment puts the same text into both the header label and the window
            // title.
            if (queryflag == 0)
                (this.Form.HeadName as LabelBase).Text = this.Form.Title = "上游单据列表";
            else
                (this.Form.HeadName as LabelBase).Text = this.Form.Title = "下游单据列表";
        }

        public void Grid_RowDoubleClick(object sender, EventArgs e)
        {
            DoSelectClick(sender, e);
        }

        internal void DoRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows whose data is not an IHashObject keep the grid's default coloring.
            IHashObject data = e.RowData as IHashObject;
            if (data == null)
                return;
            string rowFontColor = data.GetValue<string>("rowfontcolor");
            // Only the exact value "T" colors the row red; a missing or different value leaves it
            // unchanged.
            if (rowFontColor == "T")
                e.TextColor = "red";
        }

        /// <summary>
        /// 显示窗体
        /// </summary>
        public void ShowForm()
        {
            this.Service.GetUnionQueryList(operatorid, right, vchcode, (int)vchtype, queryflag
                , delegate(IList list)
                {
                    // A null result and an empty list are handled the same way: a message, and no
                    // dialog.
                    if (list == null || list.Count == 0)
                    {
                        if (queryflag == 0)
                            CarpaClient.GraspMessageBox.Show(
                                "无上游单据！",
                                delegate()
                                {
                                    // The flag is reset inside the message box callback, so it
                                    // clears only after the user dismisses the message.
                                    if (form != null)
                                        form.IsKeyPressed.Value = false;
                                }
                                );
                        else
                            CarpaClient.GraspMessageBox.Show(
                                "无下游单据！",
                                delegate()
                                {
                                    if (form != null)
                                        form.IsKeyPressed.Value = false;
                                }
                                );
                        return;
                    }
                    // With exactly one linked bill, the dialog is skipped and that bill opens at
                    // once.
                    if (list.Count == 1)
                    {
                        if (form != null)
                            form.IsKeyPressed.Value = false;
                        ShowBill(list[0] as IHashObject);
                        return;
                    }
                    else if (list.Count > 1)
                    {
                        if (form != null)
                            form.IsKeyPressed.Value = false;
                        // With two or more rows, the grid is bound before ExecuteModal, so the
                        // dialog opens already filled; the choice is then handled in
                        // DoSelectClick.
                        this.Form.Grid.DataSource = list;
                        ExecuteModal();
                    }
                }
               );
        }

        internal void DoSelectClick(object sender, EventArgs e)
        {
            // ShowBill returns early on a null or empty row, but DoOk still runs, so the dialog
            // closes even when nothing was selected.
            ShowBill(this.Form.Grid.SelectedRowData);
            Form.DoOk();
        }

        private void ShowBill(IHashObject data)
        {
            if (data == null || data.Count == 0)
                return;
            // This local shadows the vchtype field and comes from the selected row; it is 0 when
            // the row has no vchtype.
            int vchtype = data.GetValue<int>("vchtype", 0);
            // Retail and odd-out vouchers open from the whole row in query state. Every other type
            // is reopened by vchcode and vchtype.
            if (vchtype == (int)CarpaServer.Common.Proxy.VchType.VchRetail || vchtype == (int)CarpaServer.Common.Proxy.VchType.VchOddOut)
            {
                ShowBillHelper.ShowBill(data, CarpaServer.Common.Proxy.BillOpenState.Query, null);
                return;
            }
            // A row without vchcode is opened with vchcode 0.
            ShowBillHelper.OpenBillByVchcode(data.GetValue<int>("vchcode", 0), data.GetValue<int>("vchtype", 0));
        }
        #region 帮助类
        /// <summary>
        /// These constructors leave the lookup fields at their defaults: queryflag 0, so upstream
        /// wording, and no calling page.
        /// </summary>
        public UnionQuerySelectAction(UnionQuerySelectForm form)
            : base(form)
        {
        }

        public UnionQuerySelectAction()
        {
        }

        protected override UnionQuerySelectForm CreateForm()
        {
            // The form layout is loaded from the Base/UnionQuerySelect.gaml definition.
            return GamlReader.LoadForm<UnionQuerySelectForm>("Base/UnionQuerySelect.gaml");
        }
        #endregion

    }
}
