/*
 * Drives a paged report grid of goods with member settings, and opens modal pages for import,
 * single-row edit, batch edit and showing the parent level. Single-row edit and batch edit open
 * the same edit action with the selected row copied into its page params. They differ only by the
 * isedit flag they set. Row selection decides which of the two edit commands is enabled, using the
 * row's sonnum count and the edit permission. After an edit page confirms, the current grid page
 * is fetched again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using CommonAttribute;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaClient.Base; 

using CarpaClient.Plug;
namespace CarpaClient.Nvip
{
    public class VipSpXxSetListAction : ReportBasePager<CarpaClient.Nvip.VipSpXxSetListForm, CarpaServer.Nvip.Proxy.VipSpXxSetListServiceProxy>
    {
        public VipSpXxSetListAction(CarpaClient.Nvip.VipSpXxSetListForm form) : base(form)
        {
        }

        public VipSpXxSetListAction()
        {
        }

        protected override CarpaClient.Nvip.VipSpXxSetListForm CreateForm()
        {
            return GamlReader.LoadForm<CarpaClient.Nvip.VipSpXxSetListForm>("Nvip/VipSpXxSetList.gaml");
        }

        /// <summary>
        /// 初始化事件
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Without edit permission the batch button is hidden outright. Its enabled state is
            // then set per selected row in DoSelectionChanged.
            Form.BatchModify.IsVisible = Limit.LIMIT_VIPGOODSINFO_EDIT;//@2015-12-25执行部分权限
        }

        /// <summary>
        /// 导出权限
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_VIPGOODSSIGN_MANAGE_EXPORT;
        }

        /// <summary>
        /// 打印权限
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_VIPGOODSSIGN_MANAGE_PRINT;
        }

        /// <summary>
        /// 鼠标移入行事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A new traveler is built on every mouse-enter event and is handed the grid and the
            // row event arguments.
            SetTipSearchOneTraveler search = new SetTipSearchOneTraveler();
            search.Set(sender, e);
        }
        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VipSpXxSetInputAction));
            action.ExecuteModal();
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doModify(object sender, EventArgs e)
        {
            if (!Limit.LIMIT_VIPGOODSINFO_EDIT) return;
            IHashObject hash = Form.grid.SelectedRowData;
            // Only leaf rows are edited here. A row whose sonnum is above zero returns on the next
            // check, and a missing sonnum converts to 0, so such a row counts as a leaf.
            if (hash == null) return;
            //@2015-06-21有后级商品不允许修改
            if (Convert.ToInt32(hash["sonnum"]) > 0) return;
            // isedit true marks a single-row edit. doBatchModify opens the same edit action with
            // isedit false.
            hash["isedit"] = true;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VipSpXxSetEditAction));
            hash.CopyTo(action.PageParams);
            action.ExecuteModal();
            // The Ok handler is attached to the edit form and reloads the current page, so the
            // edited values show without losing the page position.
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                Form.grid.Pager.RefreshPage();
            };
        }

        /// <summary>
        /// 显示父层级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowLine(object sender, EventArgs e)
        {
            LineTwoTraveler travler = new LineTwoTraveler("ptype", "ptypeid", "typeid", "00000");
            travler.ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(VipSpXxSetLineAction)));
        }

        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBatchModify(object sender, EventArgs e)
        {
            // All work happens inside the confirm callback, so dismissing the message opens
            // nothing.
            MessageBoxConfirm.ConfirmOk("将对此类商品进行全部修改，请慎重选择！\n 1、会员折扣和积分规则会应用到此类商品下的所有商品及所有计量单位；\n 2、会员价只会应用到此商品下所有基本计量单位中。\n ", delegate()
            {
                IHashObject hash = Form.grid.SelectedRowData;
                if (hash == null || hash.Count < 0) return;
                PageAction action = ObjectFactory.Create<PageAction>(typeof(VipSpXxSetEditAction));
                // isedit false tells the shared edit action that this is the batch case for a
                // parent row.
                hash["isedit"] = false;
                hash.CopyTo(action.PageParams);
                action.ExecuteModal();
                action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
                {
                    Form.grid.Pager.RefreshPage();
                };
            });
        }

        #region 执行界面权限@2015-12-25
        public void DoSelectionChanged(object sender, EventArgs e)
        {
            // A negative index means no selection, and the buttons then keep their previous state.
            if (Form.grid.SelectedRowIndex < 0) return;
            IHashObject row = Form.grid.GetRowData(Form.grid.SelectedRowIndex);
            if (row == null || row.Count < 0) return;
            // For example, sonnum 0 with permission enables showmod and disables BatchModify.
            // Sonnum 3 does the opposite, and without permission both are disabled.
            Form.showmod.IsEnabled = row.GetValue<int>("sonnum") == 0 && Limit.LIMIT_VIPGOODSINFO_EDIT;
            Form.BatchModify.IsEnabled = row.GetValue<int>("sonnum") > 0 && Limit.LIMIT_VIPGOODSINFO_EDIT;
        }

        #endregion
    }
}
