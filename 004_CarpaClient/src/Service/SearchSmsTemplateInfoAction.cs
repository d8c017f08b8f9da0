/*
 * Selection dialog for SMS templates. doSelect, also reached by double-clicking a row, requires a
 * selected grid row, copies it into the public data field and closes the form with DoOk so the
 * caller can read the chosen row.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Service
{
    public class SearchSmsTemplateInfoAction : PageAction<SearchSmsTemplateInfoForm, SearchSmsTemplateInfoServiceProxy>
    {
        /// <summary>
        /// Holds the chosen row; it stays null unless a selection completes.
        /// </summary>
        public IHashObject data;
        public override void Initialize()
        {
            base.Initialize();

        }

        internal void doSelect(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.grid.SelectedRowData == null, "请先选择一行数据！");
            data = Form.grid.SelectedRowData;
            Form.DoOk();
        }

        internal void doRowDoubleClick(object sender, EventArgs e)
        {
            // Passes null sender and args, which doSelect does not read.
            this.doSelect(null, null);
        }
        public SearchSmsTemplateInfoAction(SearchSmsTemplateInfoForm form)
            : base(form)
        {
        }

        public SearchSmsTemplateInfoAction()
            : base()
        {
        }

        protected override SearchSmsTemplateInfoForm CreateForm()
        {
            return GamlReader.LoadForm<SearchSmsTemplateInfoForm>("Service/SearchSmsTemplateInfo.gaml");
        }
    }

}
