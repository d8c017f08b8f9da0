using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.LendBorrow.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.LendBorrow
{
    /// <summary>
    /// 借进借出商品线性表（ProductQueryAction 的走势），行明细进 DetailProductQueryAction。
    /// </summary>
    public class LineProductQueryAction : ReportBasePager<LineProductQueryForm, LineProductQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            string sfullname = PageParams.GetValue<string>("sfullname", "");
            this.Form.stype.Text = sfullname == "" ? "所辖分支机构" : sfullname;
            this.Form.stype.IsVisible = SysData.IfSType;
            this.Form.btnShow.IsVisible = false;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_LENDBORROW_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_LENDBORROW_SEARCH_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(DetailProductQueryAction)), this.Form.Action);
        }

        /// <summary>
        /// 隐藏数量为零的行（showzero 0），换出“显示”按钮。
        /// </summary>
        public void doShowZeroHidden(object sender, EventArgs e)
        {
            RefreshZero(0);
        }

        /// <summary>
        /// 显示数量为零的行（showzero 1），换出“隐藏”按钮。
        /// </summary>
        public void doShowZero(object sender, EventArgs e)
        {
            RefreshZero(1);
        }

        private void RefreshZero(int showZero)
        {
            IHashObject param = this.Form.grid.Pager.QueryParams.Clone();
            param["showzero"] = showZero;
            this.Form.btnHidden.IsVisible = showZero == 1;
            this.Form.btnShow.IsVisible = showZero == 0;
            this.Form.grid.Pager.Refresh(param);
        }

        public LineProductQueryAction(LineProductQueryForm form)
            : base(form)
        {
        }

        public LineProductQueryAction()
        {
        }

        protected override LineProductQueryForm CreateForm()
        {
            return GamlReader.LoadForm<LineProductQueryForm>("LendBorrow/LineProductQuery.gaml");
        }
    }
}
