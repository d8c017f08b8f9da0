/*
 * Lets the user arrange the parts of a generated code as grid rows, then preview, lock, prune and
 * save that arrangement. Each row carries an id and a code. The preview handlers walk the rows in
 * grid order and map id 1 to the literal OM, id 2 to today's date and ids 3 and 4 to fixed labels,
 * so row order decides part order. A selector fills the current row, and saving sends the saved
 * rows' ids as one comma-separated string.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using Carpa.Net;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
    public class OM_CodeGZAction : PageAction<OM_CodeGZForm, OM_CodeGZServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Handles the selector's selected event by copying setcodechar and id from the chosen
        /// record into the grid's selected row. It returns unchanged if nothing was chosen, and it
        /// starts from an empty id/code record when no row is selected.
        /// </summary>
        public void onCodeSelected(object sender, SelectorSelectedEventArgs e)
        {
            OMCodeSeletorAction action = (OMCodeSeletorAction)(object)e.Form.Action;
            IHashObject obj = action.SelectedData;
            if (obj == null)
                return;
            IHashObject _selectdata = Form.grid.SelectedRowData;
            if (_selectdata == null)
            {
                _selectdata = new HashObject();
                _selectdata["id"] = string.Empty;
                _selectdata["code"] = string.Empty;
            }
            _selectdata["code"] = obj["setcodechar"];
            _selectdata["id"] = obj["id"];
            Form.grid.ModifySelectedRowData(_selectdata);
        }

        public void doSave(object sender, EventArgs e)
        {
            System.Collections.IList reinstallPriceList = Form.grid.SaveData();

            // Ids are joined in the order SaveData returns the rows, each followed by a comma, so
            // rows with ids 2 and 1 send "2,1," with a trailing comma.
            string idList = string.Empty;
            foreach (IHashObject value in reinstallPriceList)
            {
                idList += value.GetValue<string>("id") + ",";
            }
            Service.Save(idList, result =>
             {
                 if (result)
                     MessageBox.Show("保存成功！");
             });

        }

        public void doPreview(object sender, EventArgs e)
        {
            // Clearing first makes each preview rebuild the text instead of appending to the old
            // one. The date parts have no zero padding, so month 3 and day 5 give "-3-5".
            Form.previewString.Text = string.Empty;
            for (int i = 0; i < Form.grid.RecordCount; i++)
            {
                IHashObject row = Form.grid.GetRowData(i);
                if (row.GetValue<int>("id") == 1)
                {
                    Form.previewString.Text += "OM";
                }
                if (row.GetValue<int>("id") == 2)
                {
                    Form.previewString.Text += "-" + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day;
                }
                if (row.GetValue<int>("id") == 3)
                {
                    Form.previewString.Text += "-帐套编号";
                }
                if (row.GetValue<int>("id") == 4)
                {
                    Form.previewString.Text += "-往来单位编号";
                }
            }
        }


        /// <summary>
        /// Disables the rows with ids 1 and 2, then appends the same parts as doPreview without
        /// clearing previewString first.
        /// </summary>
        public void doDisable(object sender, EventArgs e)
        {
            for (int i = 0; i < Form.grid.RecordCount; i++)
            {
                IHashObject row = Form.grid.GetRowData(i);
                if (row.GetValue<int>("id") == 1 || row.GetValue<int>("id") == 2)
                {
                    Form.grid.SetRowEnabled(i, false);
                }
                if (row.GetValue<int>("id") == 1)
                {
                    Form.previewString.Text += "OM";
                }
                if (row.GetValue<int>("id") == 2)
                {
                    Form.previewString.Text += "-" + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day;
                }
                if (row.GetValue<int>("id") == 3)
                {
                    Form.previewString.Text += "-帐套编号";
                }
                if (row.GetValue<int>("id") == 4)
                {
                    Form.previewString.Text += "-往来单位编号";
                }
            }
        }

        public void doDelete(object sender, EventArgs e)
        {
            System.Collections.IList reinstallPriceList = Form.grid.SaveData();

            // Walks backwards so that deleting row i never shifts the rows still to be visited.
            // Only rows whose code is exactly an empty string are removed.
            for (int i = Form.grid.RecordCount - 1; i >= 0; i--)
            {
                IHashObject row = Form.grid.GetRowData(i);
                if (row.GetValue<string>("code") == "")
                    Form.grid.DeleteRow(i);

            }

        }


        public OM_CodeGZAction(OM_CodeGZForm form)
            : base(form)
		{

		}

		public OM_CodeGZAction()
		{
		}

		#region Form Create
		protected override OM_CodeGZForm CreateForm()
		{
            return GamlReader.LoadForm<OM_CodeGZForm>("Base/OM_CodeGZ.gaml");
		}
		#endregion
    }
}
