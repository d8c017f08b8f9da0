/*
 * Keeps the Form passed to its constructor in the private field cus, reached through the private
 * _form property.
 */
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;


namespace CarpaClient.Vch.Model
{
    public class BillGridModel
    {
        private Form cus;

        private Form _form
        {
            get { return cus; }
            set { cus = value; }
        }

        public BillGridModel(Form form)
        {
            _form = form;
        }
    }
}
