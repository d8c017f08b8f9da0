/*
 * Builds the list-style dialog from the Report/GetListStyle.gaml form and labels its second option
 * with the "fullname" page parameter. Confirm hands the choice to the form's OK handling.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Report.Proxy;

namespace CarpaClient.Report
{
    public class GetListStyleAction : PageAction<GetListStyleForm,GetListStyleServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            
            // Index 1 means the second item, so the form needs at least two list-style items. With
            // fullname "A", the caption reads 部分列表（A）.
            Form.ListStyle.Items[1].Text =
                string.Format("部分列表（{0}）",PageParams["fullname"]);
        }

        internal void Confirm(object sender, EventArgs e)
        {
            Form.DoOk();
        }

        public GetListStyleAction(GetListStyleForm form) : base(form) { }

        public GetListStyleAction() { }

        protected override GetListStyleForm CreateForm()
        {
            return GamlReader.LoadForm<GetListStyleForm>("Report/GetListStyle.gaml");
        }        
    }
}
