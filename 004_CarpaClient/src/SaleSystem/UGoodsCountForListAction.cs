/*
 * Drives a goods-count list page. It loads its form from a GAML layout and, at start-up,
 * configures four attribute-type selectors from server context. It runs the query when the user
 * asks for statistics and opens a picture page for the selected grid row. The selectors get their
 * labels, enabled state and parent ids only from InitAttribType, which Initialize calls after base
 * initialization.
 */
using System.Collections;
using CarpaServer.SaleSystem.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System;
using CarpaClient.Controls;
using CarpaClient.Selector;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.SaleSystem {

	public class UGoodsCountForListAction : PageAction<UGoodsCountForListForm, UGoodsCountForListServiceProxy> {
        public override void Initialize()
        {
            base.Initialize();
         

            //属性类型加载控件,方便属性多选时，设置需求
            InitAttribType();
        }
        /// <summary>
        /// Expects ServerContext["AssisttypeList"] to hold at least four hash entries, and maps the
        /// first four in order onto sOtype1 to sOtype4; any further entries are ignored.
        /// </summary>
        private void InitAttribType()
        {
            IList attrType = ServerContext["AssisttypeList"] as IList;
            IHashObject attrType1 = (IHashObject)attrType[0];
            IHashObject attrType2 = (IHashObject)attrType[1];
            IHashObject attrType3 = (IHashObject)attrType[2];
            IHashObject attrType4 = (IHashObject)attrType[3];

            // Each selector's enabled state is taken directly from that entry's "readonly" value,
            // cast to bool.
            Form.sOtype1.IsEnabled = (bool)attrType1["readonly"];
            Form.sOtype2.IsEnabled = (bool)attrType2["readonly"];
            Form.sOtype3.IsEnabled = (bool)attrType3["readonly"];
            Form.sOtype4.IsEnabled = (bool)attrType4["readonly"];

            Form.sOtype1.Label = attrType1["fullname"].ToString();
            Form.sOtype2.Label = attrType2["fullname"].ToString();
            Form.sOtype3.Label = attrType3["fullname"].ToString();
            Form.sOtype4.Label = attrType4["fullname"].ToString();

            // The type id is written both to the matching otypeParentId field and, below, as the
            // selector's parent id.
            Form.otypeParentId1.Value = attrType1["typeid"].ToString();
            Form.otypeParentId2.Value = attrType2["typeid"].ToString();
            Form.otypeParentId3.Value = attrType3["typeid"].ToString();
            Form.otypeParentId4.Value = attrType4["typeid"].ToString();

            SelectorUtils.SetSelectorEditParentId(Form.sOtype1, attrType1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2, attrType2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3, attrType3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4, attrType4["typeid"].ToString());
        }
		/// <summary>
		/// Validates the date range in order: start set, end set, then start not after end. It
		/// stops at the first failure with a message; only after all three pass are the form values
		/// gathered by SaveData and passed to the grid pager to reload.
		/// </summary>
		internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                Galbenia.Windows.Common.MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            IHashObject parms = this.Form.SaveData();
            Form.grid.Pager.Refresh(parms);
        }
        internal void doShowPic(object sender, EventArgs e)
        {
            // Does nothing without a selected row; otherwise the row's ptypeid is passed as
            // "typeid" to the picture page, which opens modally.
            var selectedData = Form.grid.SelectedRowData;
            if (selectedData == null)
                return;
            PageAction act = new UGoodsCountForListpictureAction();
            IHashObject pageparm= new HashObject();
            pageparm["typeid"] = selectedData["ptypeid"];
            act.PageParams = pageparm;
            act.ExecuteModal();
        }
		public UGoodsCountForListAction(UGoodsCountForListForm form) : base(form)
		{}

		public UGoodsCountForListAction()
		{}

		protected override UGoodsCountForListForm CreateForm()
		{
		    return Galbenia.Windows.Gaml.GamlReader.LoadForm<UGoodsCountForListForm>("SaleSystem/UGoodsCountForList.gaml");
		}
	}
}
