/*
 * Shows a unit list and returns the chosen unit to the caller through ReturnData. On confirm, the
 * selected row is tagged with the ptypeid page parameter and sent to the service. The service's
 * answer is returned when there is one, and the row itself otherwise, before the dialog closes
 * with DoOk.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Common;

namespace CarpaClient.Common
{
    [GMap()]
    [CommonAttribute.ExtendMap()]
    public class SelectUnitAction : PageAction<SelectUnitForm,SelectUnitServiceProxy>
    {
        private IHashObject _ReturnData;

        public IHashObject ReturnData
        {
            get
            {
                return _ReturnData;
            }
            set
            {
                _ReturnData = value;
            }
        }
        public override void Initialize()
        {
            base.Initialize();
            // Starting with an empty hash lets a caller read ReturnData after a cancel without
            // getting null.
            this.ReturnData = new HashObject();
        }
        [GMap()]
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject v = this.Form.grid.SelectedRowData;
            if (v == null) return;
           

            // The key is written into the grid's own row object, and an absent parameter becomes
            // an empty string.
            v["ptypeid"] = base.PageParams.GetValue<string>("ptypeid", string.Empty);
            IHashObject defunit = base.Service.GetData(v);
            if (defunit == null)
            {
                ReturnData=v;
            }else
            {
                ReturnData = defunit;
            }

            this.Form.DoOk();
        }

        public SelectUnitAction(SelectUnitForm form)
            : base(form)
        {
        }

        public SelectUnitAction()
        {
        }

        protected override SelectUnitForm CreateForm()
        {
            return GamlReader.LoadForm<SelectUnitForm>("Common/SelectUnit.gaml");
        }
    }
}
