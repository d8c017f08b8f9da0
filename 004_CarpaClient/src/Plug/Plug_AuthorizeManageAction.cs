/*
 * Lets a user toggle plug-level and per-limit authorization flags for the entry held in the form's
 * etypeid field. Initialize selects the first plug, and SelectPlugChange loads that plug's limit
 * rows into the QX grid. Each double-click handler sends the clicked row's current lim to the
 * service. Only when that call returns true does the handler flip the same row's lim locally and
 * redraw the grid, without querying again.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Plug.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Plug
{
	[PageModule("Plug_AuthorizeManage")]
	public class Plug_AuthorizeManageAction : PageAction<Plug_AuthorizeManageForm, Plug_AuthorizeManageServiceProxy> 
	{
        
        public override void Initialize()
        { 
            base.Initialize();
            // Preselects the first entry of the plug list when the page opens.
            Form.PlugList.SelectedIndex = 0;
        }
        #region  原来事件的定义
        public void onPlugDoubleClick(object sender, EventArgs e)
        {
            var plugObj = Form.GridPlugView.SelectedRowData;
            var plugList = Form.GridPlugView.DataSource;
            

            // The old lim is sent, not the new one, and the boolean result decides whether the
            // local copy changes at all: a false return leaves the grid untouched.
            if (Service.ModifyPlugView(Form.etypeid.Value.ToString(), Convert.ToInt32(plugObj["offset"]), Convert.ToInt32(plugObj["lim"])))
            {
                for (int i = 0; i < plugList.Count; i++)
                {
                    var iPlug = (Carpa.Collections.IHashObject)plugList[i];
                    // Rows are matched by id and only the first match is flipped; if no row
                    // matches, the grid is still refreshed with the unchanged list.
                    if (Convert.ToInt32(iPlug["id"]) == Convert.ToInt32(plugObj["id"]))
                    {
                        // Toggle rule: 0 becomes 1 and any other value becomes 0, e.g. lim 1 gives
                        // 0 and lim 2 also gives 0.
                        iPlug["lim"] = Convert.ToInt32(plugObj["lim"]) == 0 ? 1 : 0;
                        plugList[i] = iPlug;
                        break;
                    }
                }
                Form.GridPlugView.Refresh(plugList);
            }

        }

        public void SelectPlugChange(object sender, EventArgs e)
        {
            // Reloads the limit grid for the current etypeid and the selected plug id each time
            // the plug selection changes.
            Form.GridQXList.PagerDataSource = Service.GetPlugLimitList(Form.etypeid.Value.ToString(), Convert.ToInt32(Form.PlugList.Value));
        }

        public void onQXDoubleClick(object sender, EventArgs e)
        {
            var plugLimitObj = Form.GridQXList.SelectedRowData;
            var plugLimitList = Form.GridQXList.DataSource;
            
            // Same toggle pattern as the plug grid, but the service also takes the row's plugid
            // alongside its own id.
            if (Service.ModifyPlugLimit(Form.etypeid.Value.ToString(), Convert.ToInt32(plugLimitObj["plugid"]), Convert.ToInt32(plugLimitObj["id"]), Convert.ToInt32(plugLimitObj["lim"])))
            {
                for (int i = 0; i < plugLimitList.Count; i++)
                {
                    var limit = (Carpa.Collections.IHashObject)plugLimitList[i];
                    if (Convert.ToInt32(limit["id"]) == Convert.ToInt32(plugLimitObj["id"]))
                    {
                        limit["lim"] = Convert.ToInt32(plugLimitObj["lim"]) == 0 ? 1 : 0;
                        plugLimitList[i] = limit;
                        break;
                    }
                }
                Form.GridQXList.Refresh(plugLimitList);
            }
        }
        #endregion

        #region 构造函数
        public Plug_AuthorizeManageAction(Plug_AuthorizeManageForm form)
            : base(form)
        {
        }
        public Plug_AuthorizeManageAction()
        {

        }

        protected override Plug_AuthorizeManageForm CreateForm()
        {
            return GamlReader.LoadForm<Plug_AuthorizeManageForm>("Plug/Plug_AuthorizeManage.gaml");
        }
        #endregion
    }
}
