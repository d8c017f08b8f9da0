/*
 * Backs a note input dialog whose doConfirm accepts it with DoOk. When the base page needs a form,
 * CreateForm loads it from the Help/NotePadInput layout file.
 */
namespace CarpaClient.Help
{
    using CarpaServer.Help.Proxy;

    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
	using System;

    [GMap()]
    public class NotePadInputAction : PageAction<NotePadInputForm, NotePadInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            this.Form.DoOk();
        }

        public NotePadInputAction(NotePadInputForm form)
            : base(form)
        {
        }

        public NotePadInputAction()
        {
        }

        protected override NotePadInputForm CreateForm()
        {
            return GamlReader.LoadForm<NotePadInputForm>("Help/NotePadInput.gaml");
        }
    }
}
