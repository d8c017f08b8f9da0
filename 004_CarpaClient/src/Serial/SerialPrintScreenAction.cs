/*
 * Dialog that captures a serial number with a product code and name. OK copies the three field
 * values into a new HashObject under the keys serial, ptypecode and ptypename, exposes it as
 * ReturnRowData, and closes the form.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;

namespace CarpaClient.Serial
{
    public class SerialPrintScreenAction : PageAction<SerialPrintScreenForm>
    {
        public SerialPrintScreenAction(SerialPrintScreenForm form)
            : base(form)
        {
        }

        public SerialPrintScreenAction()
        {
        }

        protected override SerialPrintScreenForm CreateForm()
        {
            return GamlReader.LoadForm<SerialPrintScreenForm>("Serial/SerialPrintScreen.gaml");
        }

        public IHashObject ReturnRowData { get; set; }
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void BtnOk(object sender, EventArgs e)
        {
            // A fresh object is built on each click, replacing any earlier result, and it is
            // filled before DoOk closes the form.
            ReturnRowData = new HashObject();
            ReturnRowData["serial"] = this.Form.Serial.Value;
            ReturnRowData["ptypecode"] = this.Form.PtypeCode.Value;
            ReturnRowData["ptypename"] = this.Form.PtypeName.Value;
            Form.DoOk();
        }
    }
}
