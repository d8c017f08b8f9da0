/*
 * Searches production templates into a grid and checks a disassembly or assembly quantity against
 * them. DoSearch sends the search text to the service and binds the returned list to the grid in
 * its callback. DoZz validates the quantity and requires at least one grid row.
 */
using CarpaClient.Bill;
using CarpaClient;
using System;

using Galbenia;
using SelneFen.Other;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using SelneFen;

using CarpaServer.Other.Proxy;
using CarpaClient.Other;

namespace SelneFen.Other
{
	public class SelectProductTempleAction : PageAction<SelectProductTempleForm, SelectProductTempleServiceProxy>
	{
        /// <summary>
        /// 获取或设置模板界面引用
        /// </summary>
        public GoodsBasePageAction goodsPageAction { get; set; }
		public override void Initialize()
		{
			base.Initialize();

		}

		internal void DoZz(object sender, EventArgs e)
		{
            // Non-numeric text converts to 0 and fails the check. Only 1 through 1000000 pass, so
            // "1000001" is refused and focus returns to the quantity box.
            int qty = FormatData.StringToInt32(Form.edtProQty.Text, 0);
            AppUtilsClient.CheckMessageAndForcus(qty < 1 || qty > 1000000, "没有输入数量或输入数量超出范围,请输入拆装数量！",
                Form.edtProQty);
		    var selectDicts = Form.Grid.SaveData();
            UIUtils.CheckError(selectDicts.Count == 0, "没有可用的生产模板！");
           
		}

		internal void DoSearch(object sender, EventArgs e)
		{
            Service.GetSearch(Form.search.Text,
                list =>
                    {
                        // Each search replaces the grid's whole data source rather than appending
                        // rows.
                        Form.Grid.DataSource = list;
                    }
                );
		}

		public SelectProductTempleAction(SelectProductTempleForm form)
			: base(form)
		{

		}

        public SelectProductTempleAction()
		{

		}

		protected override SelectProductTempleForm CreateForm()
		{
			return GamlReader.LoadForm<SelectProductTempleForm>("Other/SelectProductTemple.gaml");
		}
	}
}
