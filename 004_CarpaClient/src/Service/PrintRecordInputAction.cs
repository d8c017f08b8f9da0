/*
 * Handles the confirm button of a print-record input dialog. When the page parameter "notre" is 1,
 * the dialog just closes with OK. Otherwise the saved form data is passed to a PrintRecordAction
 * opened modally.
 */
using SelneFen.Service;
namespace CarpaClient.Service
{
    using System;
    using System.Runtime.CompilerServices;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaServer.Service.Proxy;

    public class PrintRecordInputAction : PageAction<PrintRecordInputForm, PrintRecordInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        //点确定按钮
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject saveObj = base.Form.SaveData();
            // A missing "notre" does not equal 1, so it takes the PrintRecordAction path.
            if (base.PageParams.GetValue<int>("notre") == 1)
            {
                base.Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteModalClose(ObjectFactory.Create<PrintRecordAction>(new object[0]), saveObj, base.Form);
            }
        }

        #region AutoCreated
        public PrintRecordInputAction(PrintRecordInputForm form) : base(form)
        {
        }

        public PrintRecordInputAction()
        {
        }

        protected override PrintRecordInputForm CreateForm()
        {
            return GamlReader.LoadForm<PrintRecordInputForm>("Service/PrintRecordInput.gaml");
        }
        #endregion
    }
}
