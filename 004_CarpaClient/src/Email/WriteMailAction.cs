/*
 * Page action for WriteMailForm backed by WriteMailServiceProxy. Initialize fills the date and
 * stype fields from PageParams and masks the cost columns when the user lacks the cost-price
 * permission. The form layout is loaded from a gaml file, and row hover shows tips through
 * SetTipListTraveler.
 */
namespace CarpaClient.Email
{
    using Carpa.Collections;
    using CarpaClient.Plug;
    using Galbenia.Common;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Utils;
    using System;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Email.Proxy;
    using System.Windows;
    public class WriteMailAction : PageAction<WriteMailForm, WriteMailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            
            // PageParams must carry startdate, enddate and sfullname; each is read with ToString.
            base.Form.startdate.Text = base.PageParams["startdate"].ToString();
            base.Form.enddate.Text = base.PageParams["enddate"].ToString();
            // An empty sfullname is replaced by a fixed default label; the control is then hidden
            // unless SysData.IfSType is set.
            base.Form.stype.Text =(base.PageParams["sfullname"].ToString()  == "") ? "��Ͻ��֧����" : base.PageParams["sfullname"].ToString();
            base.Form.stype.IsVisible = SysData.IfSType;
            // Without LIMIT_CHECKCOSTPRICE the costprice and costtotal cells display "****"; with
            // it, ReplaceText is set to an empty string.
            base.Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            base.Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }
        #region 事件
        /// <summary>
        /// 商品名称的tip提示事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A new SetTipListTraveler is made for each mouse-enter and given the grid and row
            // event, so no tip state is kept between rows.
            SetTipListTraveler traveler = new SetTipListTraveler();
            traveler.Set(
            sender, e);
        }
        #endregion
        //查看
        public void doShowDetail(object sender, EventArgs e)
        {
        }
        public void doShowLine(object sender, EventArgs e)
        {
        }
        public void doInput(object sender, System.EventArgs e)
        {
            var data = new HashObject
            {
                { "ntype", "1" },
                { "flag", "p" }
            };
        }

    
        public WriteMailAction(WriteMailForm form) : base(form)
        {
        }

        public WriteMailAction()
        {
        }

        /// <summary>
        /// 创建页面
        /// </summary>
        /// <returns></returns>
        protected override WriteMailForm CreateForm()
        {
            // The form is built from the layout at Email/WriteMail.gaml, relative to the client's
            // gaml root.
            return GamlReader.LoadForm<WriteMailForm>("Email/WriteMail.gaml");
        }


    }
}
