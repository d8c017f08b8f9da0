/*
 * Lets the user pick a date range and other criteria for notices, then opens the matching list.
 * Both date fields start at today. On confirm, the form's input is handed to GongGaoListAction,
 * which opens as an MDI window.
 */
namespace CarpaClient.SysGongGao
{
    using System;
    using System.Collections.Generic;
    using Carpa.Collections;
    using Galbenia.Web;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaServer.SysGongGao.Proxy;
    

    public class SearchGongGaoAction : ReportBasePager<SearchGongGaoForm, SearchGongGaoServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            this.Form.enddate.Text = DateTime.Now.ToString("yyyy-MM-dd");
        }
        
        internal void doConfirm(object sender, EventArgs e)
        {
            // The input is read before DoOk is called, and this copy is what the list page
            // receives.
            IHashObject input = this.Form.SaveData();
            this.Form.DoOk();
            // When UserConfig.saveinput is set, the current input is also registered as the
            // default scheme.
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GongGaoListAction));
            input.CopyTo(action.PageParams);
            action.ExecuteMDI();
        }

        public SearchGongGaoAction(SearchGongGaoForm form) : 
                base(form)
        {
        }
        
        public SearchGongGaoAction()
        {
        }
        
        protected override SearchGongGaoForm CreateForm()
        {
            return GamlReader.LoadForm<SearchGongGaoForm>("SysGongGao/SearchGongGao.gaml");
        }
    }
}
