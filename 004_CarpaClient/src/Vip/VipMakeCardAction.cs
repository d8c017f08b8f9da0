/*
 * Manages a VIP card list. Single-card add and edit open VipMakeCardSetOneAction modally, with a
 * mode page parameter, and batch creation opens VipMakeCardSetAction. Each of these attaches an Ok
 * handler to the opened form that refreshes the grid pager. doConfirm reloads the grid with the
 * form's filters. Delete, stop and start each ask for confirmation before sending the selected row
 * to the service.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Vip.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;


namespace CarpaClient.Vip
{
    public class VipMakeCardAction : PageAction<VipMakeCardForm, VipMakeCardServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 一般单张办卡，和单张修改卡使用同一个form
        /// </summary>
        internal void doOneAdd(Object sender, EventArgs e)
        {        
           VipMakeCardSetOneAction makecard = new VipMakeCardSetOneAction();
           // "Add" selects the add mode of the same dialog that doEdit opens with "Edit" and the
           // row's fields.
           makecard.PageParams["mode"] ="Add";
           makecard.ExecuteModal();
            
            //取得VIPMakeCardSetOneAction的Form，并加上确认代码                  
             Form makecardForm = new Form ();
             makecardForm = makecard.Form;
             // The refresh is tied to the dialog form's Ok event, so the list reloads only when
             // that dialog is confirmed.
             makecardForm.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) =>
             {
                Form.GetControl<DataGrid>("grid").Pager.Refresh();
             };
          
        }


        /// <summary>
        /// 查询所选择的状态的所有 会员卡记录
        /// </summary>
        internal void doConfirm(Object sender, EventArgs e)
        {
            IHashObject queryParams = Form.SaveData();
            string states = Form.state.Text;
            // The 全部 entry is sent as an empty state. Any other entry keeps whatever SaveData
            // stored for state.
            if (states == "全部")
            {
                states = "";
                queryParams["state"] = states;
            }
            
            Form.grid.Pager.Refresh(queryParams);
        }

        /// <summary>
        /// 批量办卡-先弹出新的一个窗口选择批量卡类型，确认后产生批量卡
        /// </summary>
        internal void doAdd(Object sender, EventArgs e)
        {
            VipMakeCardSetAction makecardset = new VipMakeCardSetAction();
            makecardset.ExecuteModal();
            //取得更新的新form，加上刷新
            Form makecardsetform = new Form ();
            makecardsetform = makecardset.Form;
            makecardsetform.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) =>
            {
                Form.GetControl<DataGrid>("grid").Pager.Refresh();
            };
        }

        /// <summary>
        /// 修改选中的会员卡信息
        /// </summary>
        internal void doEdit(Object sender, EventArgs e)
        {
            // The boolean value of the VIPZKGL_XG control gates editing. When it is false, the
            // method returns without a message.
            bool data = (bool)Form.VIPZKGL_XG.Value;
            if (!data)
            {
                return;
            }
            IHashObject itemData = Form.grid.SelectedRowData;
            if (itemData == null) return;

            // Before any dialog is built, UIUtils.CheckError receives the test for a 停用 cardstate
            // together with its message.
            UIUtils.CheckError(itemData["cardstate"].ToString() == "停用", "已经停用的卡不能进行修改");

            VipMakeCardSetOneAction makecard = new VipMakeCardSetOneAction();
            makecard.PageParams["mode"] = "Edit";
            makecard.PageParams["cardno"] = itemData["cardno"].ToString();
            // cardid and vipcardtypeid come from the row's vctypeid and typeid as integers. A
            // non-numeric value makes Convert.ToInt32 throw here.
            makecard.PageParams["cardid"] = Convert.ToInt32(itemData["vctypeid"].ToString());
            makecard.PageParams["vipcardtypeid"] = Convert.ToInt32(itemData["typeid"].ToString());
            makecard.PageParams["fullname"] = itemData["typename"].ToString();
            makecard.PageParams["discountname"] = itemData["discountname"] != null ? itemData["discountname"].ToString() : "";
            // Missing make and valid dates default to today formatted as yyyy-MM-dd. A missing
            // discount name or comment becomes an empty string.
            makecard.PageParams["makedate"] = itemData["makedate"] != null ? itemData["makedate"].ToString() : DateTime.Today.ToString("yyyy-MM-dd");
            makecard.PageParams["validdate"] = itemData["validdate"] != null ? itemData["validdate"].ToString() : DateTime.Today.ToString("yyyy-MM-dd");
            makecard.PageParams["makecomment"] = itemData["makecomment"] != null ? itemData["makecomment"].ToString() : "";
            makecard.ExecuteModal();
            //成功修改完会员卡信息后，弹出窗口关闭，进行刷新。
            Form makecardForm = new Form();
            
            makecardForm = makecard.Form;
            makecardForm.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) =>
            {
                Form.GetControl<DataGrid>("grid").Pager.Refresh();
            };
        }   

        internal void doDelete(Object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            // The index is captured before the confirmation, so the row removed after a successful
            // delete is the one selected when the button was pressed.
            int selectIndex = Form.grid.SelectedRowIndex;

            MessageBoxConfirm.ConfirmOk("卡被删除后，该卡所有消费积分记录都将被删除，确认是否删除？",
                () =>
                {
                    data["tag"] = "D";
                    Service.DelData(data, re =>
                    {
                        // Delete treats 0 as success and removes the row locally without
                        // re-querying. Stop and start instead expect 1 and refresh the pager.
                        if (re == 0)
                        {
                            Form.grid.DeleteRow(selectIndex);
                        }
                    });
                });
        }

        internal void doStop(Object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            int selectIndex = Form.grid.SelectedRowIndex;

            MessageBoxConfirm.ConfirmOk("确认停用吗？",
                        () => {
                            Service.StopData(data, re =>
                            {
                                if (re == 1)
                                {
                                    Form.GetControl<DataGrid>("grid").Pager.Refresh();
                                }
                            });
                        });
 
        }

        internal void doStart(Object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            int selectIndex = Form.grid.SelectedRowIndex;

            MessageBoxConfirm.ConfirmOk("确认启用吗？",
                () =>
                {
                    Service.StartData(data, re =>
                    {
                        if (re == 1)
                        {
                            Form.GetControl<DataGrid>("grid").Pager.Refresh();
                        }
                    });
                });
        }

        public VipMakeCardAction(VipMakeCardForm form) : base(form) { }
        public VipMakeCardAction() { }
        protected override VipMakeCardForm CreateForm()
        {
            return GamlReader.LoadForm<VipMakeCardForm>("Vip/VipMakeCard.gaml");
        }
    }
}
