/*
 * Lists tax-info records in a paged grid and opens TaxInfoEditAction modally to add, replicate or
 * edit one. Each modal edit refreshes the current page when its form closes. Deleting asks for
 * confirmation first, then calls the service with the row's taxid and refreshes after the
 * callback. Querying and importing are handed to FilterTravelerToAnother and ImportUtils.
 */
using System;

using System.Collections.Generic;




using Galbenia.Windows.Controls;


using Galbenia.Windows.Gaml;



using Galbenia.Windows.Common;

using Carpa.Collections;

using CarpaServer.Base.Proxy;

using CarpaClient.Plug;

using CarpaClient.ImportOCX;

using CarpaClient.Utils;



namespace CarpaClient.Base

{
    public class TaxInfoListAction : ReportBasePager<TaxInfoListForm, TaxInfoListServiceProxy>

    {

        public override void Initialize()

        {

            base.Initialize();

        }



        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)

        {

            bool isErp = true;

            // The row-enter event is passed to SetTipBaseTraveler, built with isErp set to true.
            new SetTipBaseTraveler(isErp).SetTipBase(sender, e);

        }



        public void doRowDbClick(object sender, EventArgs e)

        {

            this.doEdit(sender, e);

        }



        public void doAdd(object sender, EventArgs e)

        {

            var itemAction = ObjectFactory.Create<PageAction>(typeof(TaxInfoEditAction));

            // Adding seeds only the selected row's usercode, or "" when no row is selected, into
            // the new page's parameters.
            itemAction.PageParams["usercode"] = this.Form.grid.SelectedRowData == null ? "" : this.Form.grid.SelectedRowData.GetValue("usercode", string.Empty);

            itemAction.ExecuteModal();

            itemAction.Form.Closed += delegate(object sender1, EventArgs e1)

            {

                this.Form.grid.Pager.RefreshPage();

            };

        }



        public void doReplicate(object sender, EventArgs e)

        {

            var data = this.Form.grid.SelectedRowData;

            // With no selection, replicate falls back to a plain add.
            if (data == null) { this.doAdd(sender, e); return; }

            var itemAction = ObjectFactory.Create<PageAction>(typeof(TaxInfoEditAction));

            // The selected row's own taxtype is overwritten in place before copying. It becomes 0
            // when the text equals "价内税" and 1 for any other value, so the edit page receives a
            // number.
            data["taxtype"] = data.GetValue<string>("taxtype") == "价内税" ? 0 : 1;

            data.CopyTo(itemAction.PageParams);

            itemAction.ExecuteModal();

            itemAction.Form.Closed += delegate(object sender1, EventArgs e1)

            {

                this.Form.grid.Pager.RefreshPage();

            };

        }



        public void doEdit(object sender, EventArgs e)

        {

            IHashObject data = this.Form.grid.SelectedRowData;

            if (data == null) return;

            var itemAction = ObjectFactory.Create<PageAction>(typeof(TaxInfoEditAction));

            // Edit differs from replicate only by this actiontype flag, which is copied along with
            // the row into PageParams.
            data["actiontype"] = "edit";

            data["taxtype"] = data.GetValue<string>("taxtype") == "价内税" ? 0 : 1;

            data.CopyTo(itemAction.PageParams);

            itemAction.ExecuteModal();

            itemAction.Form.Closed += delegate(object sender1, EventArgs e1)

            {

                this.Form.grid.Pager.RefreshPage();

            };

        }



        public void doQueryCond(object sender, EventArgs e)

        {

            new FilterTravelerToAnother("taxinfo").Filter(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(TaxinfoQueryResultAction)));

        }



        public void doDelete(object sender, EventArgs e)

        {

            var data = this.Form.grid.SelectedRowData;

            if (data == null) return;



            string mess = string.Format("确定删除编号为<{0}>的税务资料信息？\n\n注意：若确定删除，会对已经引用该税务资料的商品和单据产生影响", data.GetValue<string>("usercode"));

            MessageBoxConfirm.ConfirmOk(mess, delegate()

            {

                // The server call runs only after the user confirms. The page refreshes inside the
                // delete callback, after the message box is shown.
                this.Service.Delete(data.GetValue<int>("taxid"), delegate(bool bl)

                {

                    MessageBox.Show("删除成功！");

                    this.Form.grid.Pager.RefreshPage();

                });

            });

        }



        public void doImport(object sender, EventArgs e)

        {



            string config = "税务资料模板.xml";

            ImportUtils.SendConfigData(config, null);

             // The pager is refreshed right after SendConfigData returns.
             this.Form.grid.Pager.Refresh();

         }



        public TaxInfoListAction(TaxInfoListForm form)

            : base(form)

        {

        }



        public TaxInfoListAction()

        {

        }



        protected override TaxInfoListForm CreateForm()

        {

            return GamlReader.LoadForm<TaxInfoListForm>("Base/TaxInfoList.gaml");

        }

    }

}
