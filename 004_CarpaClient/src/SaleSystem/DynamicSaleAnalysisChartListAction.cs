/*
 * Drives the dynamic sales analysis chart list page. Initialize sets up eight selector edits from
 * the server-supplied AssisttypeList. The submit handler checks the date range and refreshes the
 * grid's pager with the form values. Other handlers open a second instance of this page in list
 * mode, or switch the Branch selector between two preset values and clear sKtype.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient.Selector;
namespace CarpaClient.SaleSystem
{
    public class DynamicSaleAnalysisChartListAction : PageAction<DynamicSaleAnalysisChartListForm, CarpaServer.SaleSystem.Proxy.DynamicSaleAnalysisChartListServiceProxy>
    {
        #region Actions
        public override void Initialize()
        {
            base.Initialize();
            // Indexes 0 to 7 are read directly, so the list needs at least eight entries, each
            // holding readonly as a bool plus fullname and typeid. Entry n sets the enabled state,
            // label and parent id of sOtype(n+1).
            IList assisttype = ((GamlContext)ServerContext)["AssisttypeList"] as IList;
            IHashObject Assisttype1 = (IHashObject)assisttype[0];
            IHashObject Assisttype2 = (IHashObject)assisttype[1];
            IHashObject Assisttype3 = (IHashObject)assisttype[2];
            IHashObject Assisttype4 = (IHashObject)assisttype[3];
            IHashObject Assisttype5 = (IHashObject)assisttype[4];
            IHashObject Assisttype6 = (IHashObject)assisttype[5];
            IHashObject Assisttype7 = (IHashObject)assisttype[6];
            IHashObject Assisttype8 = (IHashObject)assisttype[7];
            Form.sOtype1.IsEnabled = (bool)Assisttype1["readonly"];
            Form.sOtype2.IsEnabled = (bool)Assisttype2["readonly"];
            Form.sOtype3.IsEnabled = (bool)Assisttype3["readonly"];
            Form.sOtype4.IsEnabled = (bool)Assisttype4["readonly"];
            Form.sOtype5.IsEnabled = (bool)Assisttype5["readonly"];
            Form.sOtype6.IsEnabled = (bool)Assisttype6["readonly"];
            Form.sOtype7.IsEnabled = (bool)Assisttype7["readonly"];
            Form.sOtype8.IsEnabled = (bool)Assisttype8["readonly"];

            Form.sOtype1.Label = Assisttype1["fullname"].ToString();
            Form.sOtype2.Label = Assisttype2["fullname"].ToString();
            Form.sOtype3.Label = Assisttype3["fullname"].ToString();
            Form.sOtype4.Label = Assisttype4["fullname"].ToString();
            Form.sOtype5.Label = Assisttype5["fullname"].ToString();
            Form.sOtype6.Label = Assisttype6["fullname"].ToString();
            Form.sOtype7.Label = Assisttype7["fullname"].ToString();
            Form.sOtype8.Label = Assisttype8["fullname"].ToString();

            SelectorUtils.SetSelectorEditParentId(Form.sOtype1, Assisttype1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2, Assisttype2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3, Assisttype3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4, Assisttype4["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype5, Assisttype5["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype6, Assisttype6["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype7, Assisttype7["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype8, Assisttype8["typeid"].ToString());
        }

        /// <summary>
        /// Opens another instance of this page in the MDI host. It is seeded with a clone of the
        /// current form values, with SelectMode set to 1 on that clone.
        /// </summary>
        internal void BtnListView(object sender, EventArgs e)
        {
            PageAction page = new DynamicSaleAnalysisChartListAction();
            IHashObject data = Form.SaveData().Clone();
            data["SelectMode"] = 1;
            page.PageParams = data;
            page.ExecuteMDI();
        }

        internal void dochange(object sender, EventArgs e)
        {

        }

        internal void ClickBtnSubmit(object sender, EventArgs e)
        {
            IHashObject datas = new HashObject();
            datas = Form.SaveData();
            // Convert.ToDateTime(object) turns null into DateTime.MinValue, so an empty start date
            // always passes. An empty end date with a set start, for example 2024-01-01 against
            // MinValue, gets the message.
            if (Convert.ToDateTime(datas["startdate"]) > Convert.ToDateTime(datas["enddate"]))
            {
                MessageBox.Show("开始日期不能大于结束日期。");
                return;
            }
            Form.GetControl<XWGrid>("grid").Pager.Refresh(datas);
        }

        internal void CheckTopBrand(object sender, EventArgs e)
        {
            // Only a sender named osbNB gets the first preset (SELECTTYPE=15, 00001). Any other
            // sender gets the second (SELECTTYPE=16, 00004).
            if (((Control)sender).Name.ToString() == "osbNB")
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
            // sKtype is emptied after each switch, so it keeps no value picked under the previous
            // Branch setting.
            Form.sKtype.Text = string.Empty;
            Form.sKtype.Value = string.Empty;
        }
        #endregion

        #region Constructor

        public DynamicSaleAnalysisChartListAction(DynamicSaleAnalysisChartListForm form) : base(form)
		{
		}

        public DynamicSaleAnalysisChartListAction()
            : base()
		{
		}

        /// <summary>
        /// Loads the page layout from the GAML file at this path.
        /// </summary>
        protected override DynamicSaleAnalysisChartListForm CreateForm()
		{
			return GamlReader.LoadForm<DynamicSaleAnalysisChartListForm>("SaleSystem/DynamicSaleAnalysisChartList.gaml");
		}
        #endregion
    }
}
