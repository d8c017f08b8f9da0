/*
 * Applies export and print rights to one form: the constructor collects the form's grids and its
 * buttons bound to a ReportAction, then a caller sets IsExport and IsPrint and calls
 * GridAllowExport and XWPrintAllow. Both flags default to false, so calling a method before
 * setting its flag turns that right off.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace SelneFen.Utils
{
    public class PrintAndExportLimit
    {
        private List<XWGrid> gridList;
        private List<ButtonBase> printButtonList;

        private Form currForm;

        public Form CurrForm
        {
            get { return currForm; }
            set { currForm = value; }
        }

        private bool isExport;
        private bool isPrint;

        public bool IsExport
        {
            private get { return isExport; }
            set { isExport = value; }
        }


        public bool IsPrint
        {
            private get { return isPrint; }
            set { isPrint = value; }
        }

        public PrintAndExportLimit(Form form)
        {
            CurrForm = form;
            GetControl();
        }

        public void GridAllowExport()
        {
            if (gridList == null) return;
            foreach (XWGrid item in gridList)
            {
                // Only grids that already allow export are touched, so this can withdraw export
                // but never grant it to a grid that had it off.
                if (item.AllowExport)
                    item.AllowExport = IsExport;
            }
        }

        public void XWPrintAllow()
        {
            if (printButtonList == null) return;
            foreach (ButtonBase item in printButtonList)
            {
                ((ReportAction)item.Action).AllowPrint = IsPrint;
                ((ReportAction)item.Action).AllowExport = IsExport;
            }
        }

        public void VisiblePannel()
        {
        }

        public void GetControl()
        {
            gridList = new List<XWGrid>();
            printButtonList = new List<ButtonBase>();

            // Each call rebuilds both lists; an item is tested as a grid first, so it lands in at
            // most one list, and a button is kept only if its Action is a ReportAction, as the
            // casts in XWPrintAllow expect.
            foreach (IControl item in currForm.Controls)
            {
                if (item is XWGrid)
                {
                    gridList.Add(item as XWGrid);
                }
                else if (item is ButtonBase && ((ButtonBase)item).Action is ReportAction)
                {
                    printButtonList.Add(item as ButtonBase);
                }
            }
        }
    }
}
