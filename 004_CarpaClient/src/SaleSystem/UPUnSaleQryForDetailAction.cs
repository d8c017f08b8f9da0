/*
 * Sets up a query page. Initialize fills eight selector controls from the first eight entries of
 * the server context's AssisttypeList, and doStat checks the date range before reloading the grid
 * with the form's saved values. Selectors, their labels and the otypeParentId fields are matched
 * to list entries by position: entry 0 drives sOtype1 and otypeParentId1, and entry 7 drives
 * sOtype8 and otypeParentId8. Initialize must run before the selectors are used, since it sets
 * their parent ids.
 */
using System;
using System.Collections;
using CarpaServer.SaleSystem.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Selector;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using Galbenia.Windows.Common;

namespace CarpaClient.SaleSystem
{
    public class UPUnSaleQryForDetailAction : PageAction<UPUnSaleQryForDetailForm, UPUnSaleQryForDetailServiceProxy>
    {
        public UPUnSaleQryForDetailAction(UPUnSaleQryForDetailForm form)
            : base(form)
        {
        }

        public UPUnSaleQryForDetailAction()
        {
        }

        protected override UPUnSaleQryForDetailForm CreateForm()
        {
            return GamlReader.LoadForm<UPUnSaleQryForDetailForm>("SaleSystem/UPUnSaleQryForDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

			InitAttribType();
        }

		/// <summary>
		/// 系统往来属性
		/// </summary>
		private void InitAttribType()
		{
			// If the AssisttypeList key is absent, the as-cast gives null and list[0] throws. A
			// list with fewer than eight entries fails on indexing, so the server context must
			// supply at least eight entries.
			IList list = ServerContext["AssisttypeList"] as IList;
			IHashObject objOtype1 = (IHashObject)list[0];
			IHashObject objOtype2 = (IHashObject)list[1];
			IHashObject objOtype3 = (IHashObject)list[2];
			IHashObject objOtype4 = (IHashObject)list[3];
			IHashObject objOtype5 = (IHashObject)list[4];
			IHashObject objOtype6 = (IHashObject)list[5];
			IHashObject objOtype7 = (IHashObject)list[6];
			IHashObject objOtype8 = (IHashObject)list[7];

			// Each readonly value must be a boxed bool; a missing key or a value of another type
			// makes the cast throw.
			Form.sOtype1.IsEnabled = (bool)objOtype1["readonly"];
			Form.sOtype2.IsEnabled = (bool)objOtype2["readonly"];
			Form.sOtype3.IsEnabled = (bool)objOtype3["readonly"];
			Form.sOtype4.IsEnabled = (bool)objOtype4["readonly"];
			Form.sOtype5.IsEnabled = (bool)objOtype5["readonly"];
			Form.sOtype6.IsEnabled = (bool)objOtype6["readonly"];
			Form.sOtype7.IsEnabled = (bool)objOtype7["readonly"];
			Form.sOtype8.IsEnabled = (bool)objOtype8["readonly"];

			// fullname and typeid are read with ToString, so a null in either column throws here
			// or below.
			Form.sOtype1.Label = objOtype1["fullname"].ToString();
			Form.sOtype2.Label = objOtype2["fullname"].ToString();
			Form.sOtype3.Label = objOtype3["fullname"].ToString();
			Form.sOtype4.Label = objOtype4["fullname"].ToString();
			Form.sOtype5.Label = objOtype5["fullname"].ToString();
			Form.sOtype6.Label = objOtype6["fullname"].ToString();
			Form.sOtype7.Label = objOtype7["fullname"].ToString();
			Form.sOtype8.Label = objOtype8["fullname"].ToString();

			Form.otypeParentId1.Value = objOtype1["typeid"].ToString();
			Form.otypeParentId2.Value = objOtype2["typeid"].ToString();
			Form.otypeParentId3.Value = objOtype3["typeid"].ToString();
			Form.otypeParentId4.Value = objOtype4["typeid"].ToString();
			Form.otypeParentId5.Value = objOtype5["typeid"].ToString();
			Form.otypeParentId6.Value = objOtype6["typeid"].ToString();
			Form.otypeParentId7.Value = objOtype7["typeid"].ToString();
			Form.otypeParentId8.Value = objOtype8["typeid"].ToString();

			// The same typeid stored in otypeParentIdN is passed to SelectorUtils as the
			// selector's parent id, which keeps the hidden field and the selector on the same list
			// entry.
			SelectorUtils.SetSelectorEditParentId(Form.sOtype1, objOtype1["typeid"].ToString());
			SelectorUtils.SetSelectorEditParentId(Form.sOtype2, objOtype2["typeid"].ToString());
			SelectorUtils.SetSelectorEditParentId(Form.sOtype3, objOtype3["typeid"].ToString());
			SelectorUtils.SetSelectorEditParentId(Form.sOtype4, objOtype4["typeid"].ToString());
			SelectorUtils.SetSelectorEditParentId(Form.sOtype5, objOtype5["typeid"].ToString());
			SelectorUtils.SetSelectorEditParentId(Form.sOtype6, objOtype6["typeid"].ToString());
			SelectorUtils.SetSelectorEditParentId(Form.sOtype7, objOtype7["typeid"].ToString());
			SelectorUtils.SetSelectorEditParentId(Form.sOtype8, objOtype8["typeid"].ToString());
		}

        internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            // Both values go through Convert.ToDateTime. Equal dates pass, and only a start later
            // than the end is rejected.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            // SaveData gathers the current form values, which are handed to the grid's pager as
            // the parameters for its refresh.
            var parameter = Form.SaveData();
            Form.grid.Pager.Refresh(parameter);
        }
    }
}
