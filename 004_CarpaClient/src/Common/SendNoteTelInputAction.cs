/*
 * Lets the user search members by name and phone, pick rows from a grid and hand back phone/name
 * pairs. doSerch builds a query from the two text boxes and refreshes the grid's pager with it.
 * doOK copies the selected rows into ReturnRowData and only then calls the form's DoOk. CreateForm
 * loads the form layout from its gaml file.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using CommonAttribute;
using Galbenia.Windows.Common;

namespace CarpaClient.Common
{
    [ExtendMap]
    public class SendNoteTelInputAction : PageAction<SendNoteTelInputForm, SendNoteTelInputServiceProxy>
    {
        
        /// <summary>
        /// Backing field for ReturnRowData; it stays null until doOK or the setter assigns it.
        /// </summary>
        private IHashObjectList ReturnRowDatas;
        public IHashObjectList ReturnRowData
        {
            get { return ReturnRowDatas; }
            set { ReturnRowDatas = value; } 
        }
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doSerch(object sender, EventArgs e)
        {
            IHashObject vo = new HashObject();
            vo["tbname"] = this.Form.tBname.Text;
            vo["btel"] = this.Form.tel.Text;
            // The pager receives the query under the keys tbname and btel, taken straight from the
            // two text boxes.
            this.Form.grid.Pager.Refresh(vo);
        }

        public void doOK(object sender, EventArgs e)
        {
            System.Collections.IList rows = this.Form.grid.SelectedItems;
            IHashObjectList l = new HashObjectList();
            // A null selection returns silently, while an empty selection is reported through
            // UIUtils.CheckError.
            if (rows == null)
            return;

            UIUtils.CheckError(rows.Count == 0, "请选择会员!");

            foreach (IHashObject ho in rows)
            {
                var row = new HashObject();
                row["btel"] = ho["btel"];
                // Only btel and the name are copied, and the source column bname becomes fullname
                // in the output rows.
                row["fullname"] = ho["bname"];
                l.Add(row);
            }
            // Assigned before DoOk, so the result is already in place when the form finishes.
            ReturnRowData = l;
            this.Form.DoOk();
        }


        public SendNoteTelInputAction(SendNoteTelInputForm form)
            : base(form)
        {
        }

        public SendNoteTelInputAction()
            : base()
        {
        }

        protected override SendNoteTelInputForm CreateForm()
        {
            return GamlReader.LoadForm<SendNoteTelInputForm>("Common/SendNoteTelInput.gaml");
        }

    }
}
