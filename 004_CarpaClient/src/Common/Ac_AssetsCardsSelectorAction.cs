/*
 * Lets the user pick asset cards from a searchable grid and exposes the choice as ReturnValue
 * before confirming the form. In multi-select mode it merges all selected rows into one record of
 * delimited id, code and name strings. In single mode it copies the three fields of the selected
 * row.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using Carpa.Collections;

namespace CarpaClient.Common
{
    public class Ac_AssetsCardsSelectorAction : PageAction<Ac_AssetsCardsSelectorForm, Ac_AssetsCardsSelectorServiceProxy>
    {
        /// <summary>
        /// Holds id, usercode and fullname. In multi-select mode each field holds a delimited list.
        /// </summary>
        public HashObject ReturnValue { get; private set; }

        //初始化行为方法
        public override void Initialize()
        {
            
            base.Initialize();
        }


        public void doFilter(object sender, EventArgs e)
        {
            IHashObject PageParams = new HashObject();
            // A fresh parameter object is used, so each filter replaces the previous search
            // instead of adding to it.
            PageParams["search"] = Convert.ToString(Form.search.Value);
            Form.grid.Pager.Refresh(PageParams);
        }

        public void doConfirm(object sender, EventArgs e)
        {
            HashObject hash;
            // Multi-select is chosen when the Type control's value reads "True". Any other value,
            // including null, selects one row.
            if (Form.Type.Value != null && Form.Type.Value.ToString()=="True")
            {
                System.Collections.IList Selecteditems = Form.grid.SelectedItems;
                UIUtils.CheckError(Selecteditems == null || Selecteditems.Count <= 0, "请选择基本信息！");
                StringBuilder id = new StringBuilder();
                StringBuilder Code = new StringBuilder();
                StringBuilder Name = new StringBuilder();

                for (int i = 0; i < Selecteditems.Count; i++)
                {
                    HashObject item;
                    item = Selecteditems[i] as HashObject;
                    // Ids and codes are separated by commas and names by semicolons. For two cards
                    // with ids 5 and 9 the ids become "5,9," and then "5,9" after the final
                    // separator is cut off.
                    id.AppendFormat("{0},", item["id"]);
                    Code.AppendFormat("{0},", item["usercode"]);
                    Name.AppendFormat("{0};", item["fullname"]);

                }
                // Cutting the last character assumes at least one item was appended, which the
                // CheckError test on the selection count precedes.
                var id1 = id.ToString().Substring(0, id.Length - 1);
                var Code1 = Code.ToString().Substring(0, Code.Length - 1);
                var Name1 = Name.ToString().Substring(0, Name.Length - 1);
                hash = new HashObject();
                hash["id"] = id1;
                hash["usercode"] = Code1;
                hash["fullname"] = Name1;
                this.ReturnValue = hash;
            }
            else
            {
                IHashObject seletedRowData = Form.grid.SelectedRowData;

                if (seletedRowData == null || seletedRowData.Count <= 0)
                {
                    // With nothing selected in single mode, the dialog stays open and ReturnValue
                    // is left unchanged.
                    return;
                }
                
                hash = new HashObject();
                hash["id"] = seletedRowData["id"];
                hash["usercode"] = seletedRowData["usercode"];
                hash["fullname"] = seletedRowData["fullname"];
                this.ReturnValue = hash;   
               
            }
            Form.DoOk();
        }

        public Ac_AssetsCardsSelectorAction(Ac_AssetsCardsSelectorForm form)
            : base(form)
		{
		}

		/// <summary>
		/// 缺省构造函数
		/// </summary>
		public Ac_AssetsCardsSelectorAction()
		{
			
		}
		protected override Ac_AssetsCardsSelectorForm CreateForm()
		{
			return GamlReader.LoadForm<Ac_AssetsCardsSelectorForm>("Common/Ac_AssetsCardsSelector.gaml");
		}
	}
}
