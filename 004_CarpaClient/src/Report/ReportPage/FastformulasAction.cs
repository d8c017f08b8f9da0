/*
 * Takes the text of the option chosen in the "FastFormul" radio list and drops its first five
 * characters. It stores what is left in PageParams under "formul", then closes the form with DoOk.
 */
namespace CarpaClient.Report.ReportPage
{
    using System;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
using CarpaServer.Report.ReportPage.Proxy;

    public class FastformulasAction : PageAction<FastformulasForm, FastformulasServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DoConfirm(object sender, EventArgs e)
        {
            string formul = base.Form.FindControl<RadioButtonList>("FastFormul").Text;
            // The option text must be at least five characters long, or Substring throws. For
            // example, text of ten characters keeps only its last five.
            formul = formul.Substring(5,formul.Length-5);

            this.PageParams["formul"] = formul;
           
            base.Form.DoOk();
        }

       


        public FastformulasAction(FastformulasForm form)
            : base(form)
        {
        }

        public FastformulasAction()
        {
        }

        protected override FastformulasForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<FastformulasForm>("Report/ReportPage/Fastformulas.gaml");
        }
    }
}
