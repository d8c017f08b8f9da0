/*
 * Looks up records by an entered unique code. doSearch builds a query condition from the text box
 * and radio buttons and hands it to the grid pager. After each bind, onAfterDataBind walks the
 * grid rows and splits the combined sender and receiver values into separate code and name fields.
 * It writes each row back into the grid so the split columns can display.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using CarpaClient.Selector;

namespace CarpaClient.Stock
{
    public class QueryUniqueCodeListAction : PageAction<QueryUniqueCodeListForm, QueryUniqueCodeListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // These characters are blocked from being typed into the code box.
            Form.txtEntryCode.FilterChars = "'\"~$%^&<>?|`×[]§"; 
        }

        internal void doSearch(object sender,EventArgs e)
        {
            IHashObject ho = new HashObject();
            // The code is trimmed and passed through AppUtils.ConvertToDBCCase before it is sent.
            ho.Add("UniqueCode",AppUtils.ConvertToDBCCase(Form.txtEntryCode.Text.Trim()));
            // isCurrent is true only when the second radio option (index 1) is selected.
            ho.Add("isCurrent", Form.rblQueryType.SelectedIndex==1);

            Form.grid.Pager.Refresh(ho);
        }
      
        internal void onAfterDataBind(object sender,EventArgs e)
        {
            IList arr = ((XWGrid)sender).SaveData();
            if ( arr.Count == 0) return;
            for (int i = 0; i < arr.Count; i++)
            {
                IHashObject row = arr[i] as IHashObject;
               
                var senderInfo = row.GetValue<string>("sender");

                //提前绑定发货方、收货方信息

                if (!string.IsNullOrEmpty(senderInfo) && senderInfo.IndexOf("|")>0)
                {
                    // Only values whose first '|' is past position 0 are split. For example,
                    // "A01|North Store" gives code "A01" and name "North Store". Any pieces after
                    // the second are ignored, and values starting with '|' or lacking one are left
                    // unsplit.
                    String[] array = senderInfo.Split('|');
                    row["sendercode"] = array[0];
                    row["sendername"] = array[1];
                   
                }

                var receiver = row.GetValue<string>("receiver");

                // The receiver field follows the same "code|name" rule as the sender.
                if (!string.IsNullOrEmpty(receiver) && receiver.IndexOf("|") > 0)
                {
                    String[] array = receiver.Split('|');
                    row["receivercode"] = array[0];
                    row["receivername"] = array[1];
                   
                }
                ((XWGrid)sender).ModifyRowData(i, row, true);
            }
        }

        public QueryUniqueCodeListAction(QueryUniqueCodeListForm form)
            : base(form)
        {
        }

        public QueryUniqueCodeListAction()
        {
        }

        protected override QueryUniqueCodeListForm CreateForm()
        {
            return GamlReader.LoadForm<QueryUniqueCodeListForm>("Stock/QueryUniqueCodeList.gaml");
        }
      
    }
}
