/*
 * Manages per-user login-time settings shown in a grid. Row actions open modal pages to set a
 * user's allowed login times or to copy them to others. Each dialog's Ok handler refreshes the
 * grid's pager so changes appear. showFilter hands the grid to FilterTraveler under the
 * "loginuser" key, and double-clicking a row opens the same settings dialog as the settings
 * action.
 */
using SelneFen.Service;
namespace CarpaClient.Service
{
    using System;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaServer.Service.Proxy;
    using System.ComponentModel;

    public class UserLoginTimeBaseAction : PageAction<UserLoginTimeBaseForm, UserLoginTimeBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        protected override UserLoginTimeBaseForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<UserLoginTimeBaseForm>("Service/UserLoginTimeBase.gaml");
        }

        /// <summary>
        /// With nothing selected, nothing opens. A row with no etypeid, or a null one, gets its
        /// typeid copied in before the row is handed over as the copy page's PageParams.
        /// </summary>
        public void loginTimeCopy(object sender, EventArgs e)
        {
            IHashObject model = base.Form.grid.SelectedRowData;
            if (model != null)
            {
                if (!model.ContainsKey("etypeid") || (model["etypeid"] == null))
                {
                    model["etypeid"] = model["typeid"];
                }
                PageAction action = ObjectFactory.Create<PageAction>(typeof(UserLoginTimeCopyBaseAction), new object[0]);
                action.PageParams = model;
                action.ExecuteModal();
                EventHandler<CancelEventArgs> onOk = delegate(object sender1, CancelEventArgs e1)
                {
                    base.Form.grid.Pager.Refresh();
                };
                action.Form.Ok += onOk;
            }
        }

        public void showFilter(object sender, EventArgs e)
        {
            new FilterTraveler("loginuser").Filter(base.Form.grid);
        }

        /// <summary>
        /// The settings dialog gets a Clone of the selected row as its data source, not the row
        /// object itself. Without a selection, nothing opens.
        /// </summary>
        public void showTimeSettings(object sender, EventArgs e)
        {
            if (base.Form.grid.SelectedRowData != null)
            {
                IHashObject obj2 = base.Form.grid.SelectedRowData.Clone();
                if (obj2 != null)
                {
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(UserLoginTimeSetAction), new object[0]);
                    action.Form.DataSource = obj2;
                    action.ExecuteModal();
                    EventHandler<CancelEventArgs> onOk = delegate(object sender1, CancelEventArgs e1)
                    {
                        base.Form.grid.Pager.Refresh();
                    };
                    action.Form.Ok += onOk;
                }
            }
        }

        public void doDoubleClick(object sender, EventArgs e)
        {
            this.showTimeSettings(sender, e);
        }

        public UserLoginTimeBaseAction(UserLoginTimeBaseForm form) : base(form)
        {
        }

        public UserLoginTimeBaseAction()
        {
        }
    }
}
