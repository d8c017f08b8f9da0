using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.Nvip
{
    /// <summary>
    /// Member goods line (Nvip/VipSpXxSetLine.gaml), opened from the member goods list to show a
    /// category's goods: query, single edit and batch edit, under LIMIT_VIPGOODSINFO_EDIT as the
    /// list page edits.
    /// </summary>
    public class VipSpXxSetLineAction : ReportBasePager<VipSpXxSetLineForm, CarpaServer.Nvip.Proxy.VipSpXxSetLineServiceProxy>
    {
        public VipSpXxSetLineAction(VipSpXxSetLineForm form) : base(form)
        {
        }

        public VipSpXxSetLineAction()
        {
        }

        protected override VipSpXxSetLineForm CreateForm()
        {
            return GamlReader.LoadForm<VipSpXxSetLineForm>("Nvip/VipSpXxSetLine.gaml");
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_VIPGOODSSIGN_MANAGE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_VIPGOODSSIGN_MANAGE_PRINT;
        }

        /// <summary>
        /// 查询
        /// </summary>
        public void doFilter(object sender, EventArgs e)
        {
            FilterTraveler filter = new FilterTraveler("ptype");
            filter.Filter(Form.grid);
        }

        /// <summary>
        /// 单张修改
        /// </summary>
        public void doModify(object sender, EventArgs e)
        {
            if (!Limit.LIMIT_VIPGOODSINFO_EDIT) return;
            IHashObject hash = Form.grid.SelectedRowData;
            if (hash == null) return;
            if (Convert.ToInt32(hash["sonnum"]) > 0) return;
            hash["isedit"] = true;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VipSpXxSetEditAction));
            hash.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                Form.grid.Pager.RefreshPage();
            };
        }

        /// <summary>
        /// 批量修改
        /// </summary>
        public void doBatchModify(object sender, EventArgs e)
        {
            if (!Limit.LIMIT_VIPGOODSINFO_EDIT) return;
            MessageBoxConfirm.ConfirmOk("将对此类商品进行全部修改，请慎重选择！\n 1、会员折扣和积分规则会应用到此类商品下的所有商品及所有计量单位；\n 2、会员价只会应用到此商品下所有基本计量单位中。\n ", delegate()
            {
                IHashObject hash = Form.grid.SelectedRowData;
                if (hash == null) return;
                PageAction action = ObjectFactory.Create<PageAction>(typeof(VipSpXxSetEditAction));
                hash["isedit"] = false;
                hash.CopyTo(action.PageParams);
                action.ExecuteModal();
                action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
                {
                    Form.grid.Pager.RefreshPage();
                };
            });
        }
    }
}
