/*
 * Drives a paged report form loaded from a GAML layout. On initialization it copies the start and
 * end dates from the page parameters into labels, and it masks the two cost columns when the
 * cost-price limit is off. Export and print are each gated by one limit flag. The event handlers
 * open a detail page, a line page or a modal condition-input page, each created through the object
 * factory.
 */
using System;
using System.Windows.Controls;

using Carpa.Silverlight;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.GiveBill.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.GiveBill
{
    public class BTypeGiveListAction : ReportBasePager<BTypeGiveListForm, BTypeGiveListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
           
            // 条件信息，在GRID下方，Label形式，显示出来。
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();

            // Without the cost-price limit, both cost columns get "****" as their replacement
            // text; with it, the replacement text is an empty string.
            Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_GIVE_B_VCHTYPE_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_GIVE_B_VCHTYPE_PRINT;
        }

        #region 事件

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            SetTipListTraveler travel = new SetTipListTraveler();
            travel.Set(sender, e);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            // A new BTypeGiveDetailAction is created on each call and handed to the traveler
            // together with the grid and this form's action, using dealbtypeid for both key names.
            DetailTwoTraveler travel = new DetailTwoTraveler("dealbtypeid", "dealbtypeid");
            travel.ShowDetail(Form.grid, CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(BTypeGiveDetailAction)), Form.Action);
        }

        public void doShowLine(object sender, EventArgs e)
        {
            LineTwoTraveler travel = new LineTwoTraveler("btype", "dealbtypeid", "dealbtypeid", "00000");
            travel.ShowLine(Form.grid, CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(BTypeGiveLineAction)));
        }

        //输入条件
        public void doInput(object sender, EventArgs e)
        {
            var data = new HashObject();
            // The modal input page receives ntype "1" and flag "b" as its data, with this form
            // passed as its owner.
            data["ntype"] = "1";
            data["flag"] = "b";
            new ActionFormEvent().doExecuteModal(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(ConditionInputAction)), data, Form);
        }
        #endregion

        #region 构造函数
        public BTypeGiveListAction(BTypeGiveListForm form)
            : base(form)
        {
        }

        public BTypeGiveListAction()
        {
        }
        #endregion

        #region 创建窗体

        protected override BTypeGiveListForm CreateForm()
        {
            return GamlReader.LoadForm<BTypeGiveListForm>("GiveBill/BTypeGiveList.gaml");
        }
        #endregion
    }

}
