/*
 * Lists settlement analysis by product, either for the receipt side (ntype "0") or the payment
 * side (any other ntype). ntype selects the export and print rights, and doFormLoading uses it to
 * select grid configuration 1 or 2. The detail and line handlers pass the grid and a new target
 * page to traveler objects, which open the page for the selected row. doInput opens the input page
 * modally with the form's current ntype.
 */
using System;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using System.Windows;
using CarpaClient.Utils;

namespace CarpaClient.Account
{
    public class PTypeJsCxListAction : ReportBasePager<PTypeJsCxListForm, PTypeJsCxListServiceProxy>
    {
        #region 重新实现导出、打印权限

        public override void Initialize()
        {
            base.Initialize();            
        }
        public override bool ExportLimit()
        {
            // If ntype is "0", the receipt-side export right applies; every other value uses the
            // payment-side right.
            if(PageParams["ntype"].ToString()=="0")
                return Limit.LIMIT_PTYP_SKJSFX_EXPORT;
            else
                return Limit.LIMIT_PTYP_FKJSFX_EXPORT;
        }
        public override bool PrintLimit()
        {
            // Print rights follow the same ntype split as export.
            if (PageParams["ntype"].ToString() == "0")
                return Limit.LIMIT_PTYP_SKJSFX_PRINT;
            else
                return Limit.LIMIT_PTYP_FKJSFX_PRINT;
        }
        #endregion

        #region 行移上移下事件
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }
        #endregion

        #region 明细
        //查看收款明细
        public void doShowDetail(object sender, EventArgs e)
        {
            // The traveler gets the key names ptypeid and typeid to carry the selected row into
            // PTypeJsCxDetailAction.
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetail(Form.grid,ObjectFactory.Create<PageAction>(typeof(PTypeJsCxDetailAction)));
        }
        //查看收款流水
        public void doShowLine(object sender, EventArgs e)
        {
            // The line traveler gets ptype, ptypeid, typeid and "00000" as arguments and opens
            // PTypeJsCxLineAction.
            new LineTwoTraveler("ptype","ptypeid","typeid","00000").ShowLine(Form.grid,ObjectFactory.Create<PageAction>(typeof(PTypeJsCxLineAction)));
        }
        #endregion

        #region 收付登录

        public void doInput(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(PTypeJsCxInputAction));
            // Here ntype is taken from the form's ntype control, not from PageParams.
            action.PageParams["ntype"] = Form.ntype.Value.ToString();
            action.ExecuteModal();
        }

        #endregion
        #region url:PTypeJsCxListAction/doFormLoading 窗体加载前
        /// <summary>
        /// 窗体加载前
        /// </summary>
        public void doFormLoading(object sender, EventArgs e)
        {
            // Before the form loads, the grid uses ConfigID 1 for ntype "0" and 2 otherwise.
            Form.grid.ConfigID = PageParams["ntype"].ToString() == "0" ? 1 : 2;
        }
        #endregion

        #region 构造

        public PTypeJsCxListAction(PTypeJsCxListForm form)
            : base(form)
        {
        }

        public PTypeJsCxListAction()
        {
        }

        #endregion

        #region 窗体

        protected override PTypeJsCxListForm CreateForm()
        {
            return GamlReader.LoadForm<PTypeJsCxListForm>("Account/PTypeJsCxList.gaml");
        }

        #endregion
    }
}
