/*
 * Backs a card-type list page. doConfirm filters the paged grid, while doAdd and doEdit open
 * FzCardTypeSetAction as a modal editor and refresh the grid when it reports Ok. doDelete, doStop
 * and doStart act on the selected row only after the user confirms. The grid is updated only when
 * the service returns 0.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using Carpa;
using CarpaServer.Vip.Proxy;
using Galbenia.Windows.Gaml;
using DataGrid = Galbenia.Windows.Controls.DataGrid;


namespace CarpaClient.Vip
{
    public class ZalbenixQryCardTypeAction : PageAction<ZalbenixQryCardTypeForm, ZalbenixQryCardTypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            // The discount box's text becomes the pricetypeid filter. "全部" (all) is sent as an
            // empty string so no filter is applied.
            string discount = Form.discount.Text;
            if (discount == "全部")
            {
                discount = "";
            }
            data["pricetypeid"] = discount;
            Form.grid.Pager.Refresh(data);
        }
        internal void doAdd(object sender, EventArgs e)
        {
            IHashObject obj = new HashObject();
            FzCardTypeSetAction action = new FzCardTypeSetAction();
            // An orderid of 0 tells the editor to create a new card type rather than load an
            // existing one.
            obj["orderid"] = 0;
            action.PageParams = obj;
            action.ExecuteModal();
            Form form = new Form();
            form = action.Form;
            // The editor's Ok event reloads the grid so the new or changed row appears.
            form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                this.Form.GetControl<DataGrid>("grid").Pager.Refresh();
            };
        }
        internal void doEdit(object sender, EventArgs e)
        {
            // Runs only while the edit button is enabled. It also needs a selected row and rejects
            // card types already marked 停用 (stopped).
            if (Form.btnEdit.IsEnabled == true)
            {
                IHashObject data = Form.grid.SelectedRowData;
                if (data == null) return;
                UIUtils.CheckError(data["isstop"].ToString() == "停用", "已经停用的卡类型不能进行修改");
                IHashObject obj = new HashObject();
                FzCardTypeSetAction action = new FzCardTypeSetAction();
                obj["orderid"] = data.GetValue<int>("orderid");
                action.PageParams = obj;
                action.ExecuteModal();
                Form form = new Form();
                form = action.Form;
                form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    this.Form.GetControl<DataGrid>("grid").Pager.Refresh();
                };
            }
        }
        internal void doDelete(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            // The row index is captured before the confirmation, so the row removed is the one
            // selected when the button was clicked.
            int selectIndex = Form.grid.SelectedRowIndex;
            MessageBoxConfirm.ConfirmOk("确认删除吗？", () =>
            {
                // Setting mode to "D" flags the row data as a delete request for the service.
                data["mode"] = "D";
                Service.DelData(data, new WebServiceSucceedEventHandler<int>((int re) =>
                {
                    if (re == 0)
                    {
                        // On success the row is removed locally rather than reloading the page.
                        Form.grid.DeleteRow(selectIndex);
                    }
                }));
            });
        }
        internal void doStop(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            int selectIndex = Form.grid.SelectedRowIndex;
            // The confirmation warns that stopping a type stops every card of that type. On
            // success the current page is reloaded so the status column updates.
            MessageBoxConfirm.ConfirmOk("停用此卡类型后，该类型所有的会员卡都将停用，确认进行吗？", () =>
            {
                Service.StopData(data, new WebServiceSucceedEventHandler<int>((int re) =>
                {
                    if (re == 0)
                    {
                        Form.grid.Pager.RefreshPage();
                    }
                }));
            });
        }
        internal void doStart(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            int selectIndex = Form.grid.SelectedRowIndex;
            // Enables the selected type again after confirmation, then reloads the current page
            // when the service returns 0.
            MessageBoxConfirm.ConfirmOk("确认启用吗？", () =>
            {
                Service.StartData(data, new WebServiceSucceedEventHandler<int>((int re) =>
                {
                    if (re == 0)
                    {
                        Form.grid.Pager.RefreshPage();
                    }
                }));
            });
        }
        public ZalbenixQryCardTypeAction(ZalbenixQryCardTypeForm form)
            : base(form)
        {
        }

        public ZalbenixQryCardTypeAction()
        {
        }

        #region PageAction成员

        protected override ZalbenixQryCardTypeForm CreateForm()
        {
            return GamlReader.LoadForm<ZalbenixQryCardTypeForm>("Vip/ZalbenixQryCardType.gaml");
        }

        #endregion
    }
}
