/*
 * Fills a paged entry form for store transfers from page parameters and, on confirm, saves the
 * form's data and either closes the form through DoOk or hands the data to the product detail
 * action. Initialize calls base.Initialize before it touches Form's panels and selector.
 */
using System;
using CarpaClient.Plug;
using CarpaServer.LendBorrow.Proxy;
using Galbenia.Windows.Controls;
namespace CarpaClient.LendBorrow
{
    /// <summary>
    /// 门店调货录入行动
    /// </summary>
    public class BorrowLendDetailedinputAction : ReportBasePager<BorrowLendDetailedinputForm, BorrowLendDetailedinputServiceProxy>
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            // The warehouse-type panel is shown only when SysData.IfSType is set.
            Form.stypePanel.IsVisible = SysData.IfSType;
            SelectorEdit stspecies = Form.stptype;
            // The selector's shown text comes from pfullname and its value from ptypeid. Each
            // defaults to an empty string when the parameter is absent.
            Form.DataController.SetValue(stspecies.DisplayField, PageParams.GetValue("pfullname", ""));
            stspecies.Value = PageParams.GetValue("ptypeid", "");
        }
        #endregion

        public void doConfirm(object sender, EventArgs e)
        {
            // With UserConfig.saveinput on, the current input is registered as the default scheme
            // before the data is read.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            var data = Form.SaveData();
            // A notre value of 1 ends with DoOk, so the opener handles the result. Any other
            // value, including an absent one (default 0), opens the product detail action with the
            // saved data and closes this window.
            if (PageParams.GetValue("notre", 0) == 1)
            {
                Form.DoOk();
            }
            else new ActionFormEvent().doExecuteMdiClose( ObjectFactory.Create<PageAction>(typeof(LendBorrow.BorrowLendProductDetailedAction)), data, Form);
        }
        
        #region 构造函数
        public BorrowLendDetailedinputAction(BorrowLendDetailedinputForm form) : base(form){}
        public BorrowLendDetailedinputAction() { }
        #endregion
        #region 创建窗口
        protected override BorrowLendDetailedinputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BorrowLendDetailedinputForm>("LendBorrow/BorrowLendDetailedinput.gaml");
        }
        #endregion
    }
}
