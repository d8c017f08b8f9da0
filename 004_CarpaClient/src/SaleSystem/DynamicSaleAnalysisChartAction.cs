/*
 * Runs the dynamic sale analysis chart page. The form is loaded from its GAML definition, and at
 * start-up eight selector edits get fixed parent ids. The query button checks the date range,
 * clears the grid and refreshes its pager with a clone of the form's saved data. The list button
 * opens a list page in MDI with that data plus SelectMode. The brand handler and the radio handler
 * both share ReflashBranchAndsKtype for resetting the branch selector, and both always empty the
 * sKtype selector afterwards.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient.Selector;

namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// DynamicSaleAnalysisChart窗体的Action
    /// </summary>
    public class DynamicSaleAnalysisChartAction : PageAction<DynamicSaleAnalysisChartForm, DynamicSaleAnalysisChartServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Each selector is bound to a hard-coded parent id. The pairs do not follow control
            // order (sOtype3 takes "1", sOtype2 takes "2"), so keep each control with its own id
            // when editing.
            Form.sOtype3.SetSelectorEditParentId("1");
            Form.sOtype2.SetSelectorEditParentId("2");
            Form.sOtype4.SetSelectorEditParentId("3");
            Form.sOtype5.SetSelectorEditParentId("4");
            Form.sOtype6.SetSelectorEditParentId("5");
            Form.sOtype7.SetSelectorEditParentId("6");
            Form.sOtype8.SetSelectorEditParentId("7");
            Form.sOtype9.SetSelectorEditParentId("8");
        }

        /// <summary>
        /// 打开列表显示页
        /// </summary>
        internal void BtnListView(object sender, EventArgs e)
        {
            // The list page is a separate action shown as an MDI child. It only receives the
            // current form values through PageParams.
            PageAction pageaction = new DynamicSaleAnalysisChartListAction();
            IHashObject viewobj = Form.SaveData().Clone();
            // SelectMode is set to 1 on the cloned values before they become the list page's
            // PageParams.
            viewobj["SelectMode"] = 1;
            pageaction.PageParams = viewobj;
            pageaction.ExecuteMDI();
        }
        /// <summary>
        /// 品牌改变时清空商品类信息
        /// </summary>
        internal void dochange(object sender, EventArgs e)
        {
            // When the brand selector is emptied, the branch selector is first restored to the
            // default chosen by the radio button. When it is not emptied, the branch is left as
            // is.
            if (((XWSelectorEdit)sender).Text == string.Empty)
            {
                ReflashBranchAndsKtype();
            }
            // Value and Text are both cleared, so the sKtype selector shows nothing and carries no
            // id.
            Form.sKtype.Value = string.Empty;
            Form.sKtype.Text = string.Empty;
        }
        /// <summary>
        /// 点击查询按钮
        /// </summary>
        internal void ClickBtnSubmit(object sender, EventArgs e)
        {
            IHashObject formParams = new HashObject();
            formParams = Form.SaveData().Clone();
            // Both dates come from the saved form data. A start after the end stops here with a
            // message. Equal dates pass.
            if (Convert.ToDateTime(formParams["startdate"]) > Convert.ToDateTime(formParams["enddate"]))
            {
                MessageBox.Show("开始日期不能大于结束日期。");
                return;
            }
            // The grid is emptied before the pager re-queries, so rows from the previous query do
            // not remain when the new request goes out.
            Form.GetControl<XWGrid>("grid").Clear();
            Form.GetControl<XWGrid>("grid").Pager.Refresh(formParams);
        }
        /// <summary>
        /// 点击自营或者加盟
        /// </summary>
        internal void CheckTopBrand(object sender, EventArgs e)
        {
            // Unlike dochange, this always resets the branch selector, whatever its current text.
            ReflashBranchAndsKtype();
            Form.sKtype.Value = string.Empty;
            Form.sKtype.Text = string.Empty;
        }

        private void ReflashBranchAndsKtype()
        {
            // The osbNB radio button decides the branch defaults. Checked gives tag SELECTTYPE=15,
            // value 00001 and the internal-organization label. Unchecked gives tag SELECTTYPE=16,
            // value 00004 and the franchise-organization label.
            if (Form.FindControl<RadioButton>("osbNB").IsChecked)
            {
                Form.Branch.Tag = "SELECTTYPE=15";
                Form.Branch.Value = "00001";
                Form.Branch.Text = "内部机构"; 
            }
            else
            {
                Form.Branch.Tag = "SELECTTYPE=16";
                Form.Branch.Value = "00004";
                Form.Branch.Text = "加盟机构"; 
            }
        }
        /// <summary>
        /// DynamicSaleAnalysisChartAction构造函数
        /// </summary>
        public DynamicSaleAnalysisChartAction(DynamicSaleAnalysisChartForm form)
            : base(form)
        {
        }

            /// <summary>
        /// DynamicSaleAnalysisChartAction构造函数
        /// </summary>
        public DynamicSaleAnalysisChartAction()
        {
        }

        protected override DynamicSaleAnalysisChartForm CreateForm()
        {
            // The form layout is read from the GAML file at this relative path.
            return GamlReader.LoadForm<DynamicSaleAnalysisChartForm>("SaleSystem/DynamicSaleAnalysisChart.gaml");
        }
    }
}
