using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient
{
    /// <summary>
    /// Shows the message that a page service's result code stands for: codes and names are two
    /// comma lists matched by position ("0,-1" with "saved,already exists"). Each doShow... shows
    /// it and, when the result is the given success code, does what its name says once the user
    /// has closed the message.
    /// </summary>
    public class ShowAlertMessage
    {
        readonly int result;
        readonly string codes;
        readonly string names;
        readonly string billCode;

        public ShowAlertMessage(int result, string codes, string names)
            : this(result, codes, names, null)
        {
        }

        public ShowAlertMessage(int result, string codes, string names, string billCode)
        {
            this.result = result;
            this.codes = codes;
            this.names = names;
            this.billCode = billCode;
        }

        /// <summary>
        /// The name at the position of the result among the codes; the result itself when no
        /// code matches.
        /// </summary>
        string Message
        {
            get
            {
                string[] codeList = (codes ?? string.Empty).Split(',');
                string[] nameList = (names ?? string.Empty).Split(',');
                for (int i = 0; i < codeList.Length && i < nameList.Length; i++)
                {
                    if (codeList[i].Trim() == result.ToString()) return nameList[i];
                }
                return result.ToString();
            }
        }

        public void doShowMessage()
        {
            MessageBox.Show(Message);
        }

        /// <summary>
        /// Refreshes grid after the message when the result is successCode.
        /// </summary>
        public void doShowMessageRefreshPage(int successCode, DataGrid grid)
        {
            Show(successCode, delegate { ActionFormEvent.RefreshGrid(grid); });
        }

        /// <summary>
        /// As doShowMessageRefreshPage, the message led by the bill code it is about.
        /// </summary>
        public void doShowMessageRefreshPageByBillCode(int successCode, DataGrid grid)
        {
            string text = string.IsNullOrEmpty(billCode) ? Message : billCode + Environment.NewLine + Message;
            MessageBox.Show(text, delegate
            {
                if (result == successCode) ActionFormEvent.RefreshGrid(grid);
            });
        }

        /// <summary>
        /// Removes the grid's selected row after the message when the result is successCode.
        /// </summary>
        public void doShowMessageDelSelectedRow(int successCode, DataGrid grid)
        {
            Show(successCode, grid.DeleteSelectedRow);
        }

        public void doShowMessageDelegateOkCancel(int successCode, Form form)
        {
            doShowMessageDelegateOkCancel(successCode, form, true, false);
        }

        /// <summary>
        /// After the message, confirms the form with OK (ok) when the result is successCode, and
        /// closes it (cancel) when it is not.
        /// </summary>
        public void doShowMessageDelegateOkCancel(int successCode, Form form, bool ok, bool cancel)
        {
            MessageBox.Show(Message, delegate
            {
                if (result == successCode)
                {
                    if (ok) form.DoOk();
                }
                else if (cancel) form.Close();
            });
        }

        void Show(int successCode, Action succeeded)
        {
            MessageBox.Show(Message, delegate
            {
                if (result == successCode) succeeded();
            });
        }
    }
}
