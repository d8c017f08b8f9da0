using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Repair.Proxy;

namespace CarpaClient.QP.Repair
{
    /// <summary>
    /// 积分兑换查询（CentChangeInputAction 的结果），按商品列出，可进走势（CentChangeLineAction）
    /// 与明细（CentChangeDetailAction）。
    /// </summary>
    public class CentChangeListAction : ReportBasePager<CentChangeListForm, CentChangeListServiceProxy>
    {
        public override bool ExportLimit()
        {
            return Limit.LIMIT_QP_JFDHCX_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_QP_JFDHCX_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(CentChangeDetailAction)), Form.Action);
        }

        public void doShowLine(object sender, EventArgs e)
        {
            new LineTwoTraveler("ptype", "ptypeid", "typeid", "").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(CentChangeLineAction)));
        }

        /// <summary>
        /// 重新输入条件，按新条件刷新
        /// </summary>
        public void doSearch(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CentChangeInputAction));
            action.PageParams["notre"] = "1";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) => Form.grid.Pager.Refresh(action.Form.SaveData());
        }

        public CentChangeListAction(CentChangeListForm form)
            : base(form)
        {
        }

        public CentChangeListAction()
        {
        }

        protected override CentChangeListForm CreateForm()
        {
            return GamlReader.LoadForm<CentChangeListForm>("QP/Repair/CentChangeList.gaml");
        }
    }
}
