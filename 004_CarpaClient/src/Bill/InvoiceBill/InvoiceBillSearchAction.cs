/*
 * Sets up and submits an invoice search dialog. Initialize makes the bill-type box read-only and
 * fills the invoice-type dropdown from the vchtype page parameter. It then configures the
 * bill-type selector and trims the selector modes of four other pickers. DoOK reads the form,
 * rejects empty or reversed date ranges, passes the save flag, user and date texts to the service,
 * and then calls the form's own DoOk. CreateForm supplies the form by loading its gaml layout.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using GraspControls.Tc;
using Carpa.Net;
using CarpaServer.Bill.InvoiceBill.Proxy;

namespace CarpaClient.Bill.InvoiceBill
{
    public class InvoiceBillSearchAction : PageAction<InvoiceBillSearchForm, InvoiceBillSearchServiceProxy>
    {
        /// <summary>
        /// 初始化类
        /// </summary>
        public override void Initialize()
        {
            // The base setup runs before any Form control is touched below.
            base.Initialize();
            //显示标签设置为只读
            Form.Btype.IsReadOnly = true;
            //初始化单据类型
            initDropDownList(PageParams.GetValue<string>("vchtype", "0"));
            //设置选择器类型
            ReportCommon.SetSelectorEditName(Form.Btype, PageParams.GetValue<string>("btypeid", "0"), "b");
            // Selector modes are adjusted after the bill-type selector has been configured.
            initTCModel();
        }
        /// <summary>
        /// 保存设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoOK(object sender, EventArgs e)
        {
            // The two empty-text checks on bdate and edate come before the range check, so a
            // missing date gets its own message.
            var obj = Form.SaveData();
            UIUtils.CheckError(CustomString.Empty(obj.GetValue<string>("bdate", string.Empty)), "请输入开始时间！");
            UIUtils.CheckError(CustomString.Empty(obj.GetValue<string>("edate", string.Empty)), "请输入结束时间！");
            DateTime? begin = Form.BeginDate.Date;
            DateTime? end = Form.EndDate.Date;

            
            // The order check applies only when both date pickers hold a value; a begin one day
            // after the end gives the message, while equal dates pass.
            UIUtils.CheckError((begin != null && end != null && begin.Value > end.Value), "开始时间不能大于结束时间！");
            //提交数据
            Service.SavaData(Form.SaveData.IsChecked, CarpaClient.UserInfo.UserID, Form.BeginDate.Text, Form.EndDate.Text, () =>
            {
            });
            // This is called directly after SavaData, not from the empty completion callback
            // passed to it.
            Form.DoOk();
        }

        /// <summary>
        /// 初始化选择器的版本
        /// </summary>
        public void initTCModel()
        {
            // Each block looks up the selector mode by the control's type and mode name, clones
            // it, removes units, and assigns it back. Etype, Ptype and Ktype drop Empmanager and
            // Indicator, while Dtype drops only Brand.
            SelectorMode fSelectorModel = GraspSelectorManager.FindSelector(Form.Etype.TypeName, Form.Etype.ModeName).Clone();
            //移除 SelectorUnit 
            fSelectorModel.Units.Remove(SelectorUnit.Empmanager);
            fSelectorModel.Units.Remove(SelectorUnit.Indicator);
            Form.Etype.Mode = fSelectorModel;
            fSelectorModel = GraspSelectorManager.FindSelector(Form.Dtype.TypeName, Form.Dtype.ModeName).Clone();
            //移除 品牌
            fSelectorModel.Units.Remove(SelectorUnit.Brand);
            Form.Dtype.Mode = fSelectorModel;
            
            fSelectorModel = GraspSelectorManager.FindSelector(Form.Ptype.TypeName, Form.Ptype.ModeName).Clone();
            fSelectorModel.Units.Remove(SelectorUnit.Empmanager);
            fSelectorModel.Units.Remove(SelectorUnit.Indicator);
            Form.Ptype.Mode = fSelectorModel;

            fSelectorModel = GraspSelectorManager.FindSelector(Form.Ktype.TypeName, Form.Ktype.ModeName).Clone();
            fSelectorModel.Units.Remove(SelectorUnit.Empmanager);
            fSelectorModel.Units.Remove(SelectorUnit.Indicator);
            Form.Ktype.Mode = fSelectorModel;
            
        }

        /// <summary>
        /// 初始化下来列表
        /// </summary>
        /// <param name="iMode"></param>
        private void initDropDownList(string iMode)
        {
            // iMode comes from the vchtype page parameter and defaults to "0". Only "996" builds
            // the purchase list; any other value, including the default, builds the sales list. In
            // both lists the first item is the all-types entry, ALLBUY or ALLSALE.
            if (iMode.Equals("996"))
            {
                ListItem all_item = new ListItem();
                all_item.Value = "ALLBUY";
                all_item.Text = "全部";
                Form.InvoiceType.Items.Add(all_item);

                ListItem jh = new ListItem();
                jh.Value = "JH";
                jh.Text = "进货单";
                Form.InvoiceType.Items.Add(jh);

                ListItem jhth = new ListItem();
                jhth.Value = "JHTH";
                jhth.Text = "进货退货";
                Form.InvoiceType.Items.Add(jhth);

                // bug 5840 未启用财务模块,在单据类型下拉可以看到“借转进货”
                if (!SysData.FINANCE)
                {
                    // The JZJH entry is added only when SysData.FINANCE is false, so with finance
                    // on the list skips from JHTH to STJS.
                    ListItem jzjh = new ListItem();
                    jzjh.Value = "JZJH";
                    jzjh.Text = "借转进货";
                    Form.InvoiceType.Items.Add(jzjh);
                }

                ListItem stjs = new ListItem();   // 受托结算单
                stjs.Value = "STJS";
                stjs.Text = "受托结算单";
                Form.InvoiceType.Items.Add(stjs);

                //进货换货
                ListItem jhhh = new ListItem();
                jhhh.Value = "JHHH";
                jhhh.Text = "进货换货单";
                Form.InvoiceType.Items.Add(jhhh);
            }
            else
            {
                ListItem all_item = new ListItem();
                all_item.Value = "ALLSALE";
                all_item.Text = "全部";
                Form.InvoiceType.Items.Add(all_item);

                ListItem xs = new ListItem();
                xs.Value = "XS";
                xs.Text = "销售单";
                Form.InvoiceType.Items.Add(xs);

                ListItem xsth = new ListItem();
                xsth.Value = "XSTH";
                xsth.Text = "销售退货";
                Form.InvoiceType.Items.Add(xsth);

                // bug 5840 未启用财务模块,在单据类型下拉可以看到“借转销售”
                if (!SysData.FINANCE)
                {
                    // As in the purchase list, JZXS appears only when SysData.FINANCE is false.
                    ListItem jzxs = new ListItem();
                    jzxs.Value = "JZXS";
                    jzxs.Text = "借转销售";
                    Form.InvoiceType.Items.Add(jzxs);
                }

                ListItem wtjs = new ListItem(); //委托结算单
                wtjs.Value = "WTJS";
                wtjs.Text = "委托结算单";
                Form.InvoiceType.Items.Add(wtjs);

                //销售换货
                ListItem xshh = new ListItem();
                xshh.Value = "XSHH";
                xshh.Text = "销售换货单";
                Form.InvoiceType.Items.Add(xshh);
                if (SysData.TraDevVersion == 0)
                {
                    // TJXS is added last and only when TraDevVersion is 0, so it never appears in
                    // the purchase list.
                    ListItem tjxs = new ListItem();  // 组合套件销售单
                    tjxs.Value = "TJXS";
                    tjxs.Text = "组合套件销售单";
                    Form.InvoiceType.Items.Add(tjxs);
                }
                
            }
        }


        /// <summary>
        /// Wraps an existing form; the parameterless constructor below passes none to the base.
        /// </summary>
        public InvoiceBillSearchAction(InvoiceBillSearchForm form)
            : base(form)
        {
        }

        public InvoiceBillSearchAction()
        { }

        protected override InvoiceBillSearchForm CreateForm()
        {
            // Loads the search form from its gaml layout path under Bill/InvoiceBill.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<InvoiceBillSearchForm>("Bill/InvoiceBill/InvoiceBillSearch.gaml");
        }
    }
}
