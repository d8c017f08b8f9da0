/*
 * Builds a grid of personal shortcut tiles for one navigation tag, which Initialize reads from the
 * page parameters. doLoad asks the server for the work-table entries of that tag and renders them.
 * doAddBill opens an editing dialog, then renders its returned list, or asks the server again when
 * the list is empty. Each tile stores a limit name in its Tag. Clicking a tile checks authority on
 * the server, creates and opens the menu of that class, logs an event, and gives the log id to the
 * reset and year-close menus.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa.Silverlight;
using System.Windows;
using CarpaClient.CreateMenu;
using CarpaServer.Start.Proxy;
using CarpaServer.Proxy;
using CarpaClient.Common;
using CarpaClient.Plug;

namespace CarpaClient.NavUrl
{
    public class V3Start_NavTagMenuAction : PageAction<V3Start_NavTagMenuForm, CarpaServer.NavUrl.Proxy.V3Start_NavTagMenuServiceProxy>
    {
        
        /// <summary>
        /// Falls back to 0 when the page parameters have no "navtag".
        /// </summary>
        private int NavTag;

        public V3Start_NavTagMenuAction()
        {
        }

        public V3Start_NavTagMenuAction(V3Start_NavTagMenuForm form)
            : base(form)
        {
        }

        protected override V3Start_NavTagMenuForm CreateForm()
        {
            return GamlReader.LoadForm<V3Start_NavTagMenuForm>("NavUrl/V3Start_NavTagMenu.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            NavTag = base.PageParams.GetValue<int>("navtag", 0);
        }

        internal void doAddBill(object sender, EventArgs e)
        {
          
            // Returns without opening the dialog when SysData.IsInvocation is 0.
            if (SysData.IsInvocation == 0) return;
            oftenUsingFuncAction action = ObjectFactory.Create<oftenUsingFuncAction>(typeof(oftenUsingFuncAction));
            // The same tag value is passed as both "navtag" and "type".
            action.PageParams["navtag"] = NavTag;
            action.PageParams["type"] = NavTag;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sForm, System.ComponentModel.CancelEventArgs eForm)
            {
                var result = action.ReturnData;
                // A null or empty dialog result makes the handler query the server again instead
                // of rendering nothing.
                if (result == null || result.Count <= 0)
                    Service.QueryPersonalWorkTable(NavTag, (IList list) =>
                    {
                        CreateMenu(list);
                    });
                else
                    CreateMenu(result);
            };
        }



        private void CreateMenu(IList navData)
        {

            // The add tile is kept in a variable before the items are cleared. It is added back as
            // the last item, so it always comes after the entries.
            var addbill = Form.AddBillVBlock;
            Form.hbItems.Items.Clear();
            var hbItems = Form.hbItems;
            hbItems.AllowDrop = true;
            hbItems.ColumnCount = SysData.personnaviconcount;
            var index = 1;
            foreach (IHashObject item in navData)
            {
                var vblock = new VBlock() { Width = 200, HAlign = HorizontalAlignment.Center, VAlign = VerticalAlignment.Center };
                // Icons cycle through team1 to team6. For example, index 6 gives team6 (the 0
                // remainder maps to 6), index 7 gives team1 and index 12 gives team6.
                var searchImg = new ImageButton() { Image = "images/A8/team" + (index % 6 == 0 ? 6 : index % 6) + ".png", UrlKind = UrlKind.None, Width = 64, Height = 64, Margin = new Thickness(0, 20, 0, 0), Tag = item["limitname"].ToString() };
                searchImg.Click += (s, ee) => { defineNav(s, ee); };
                vblock.Items.Add(searchImg);
                var hp = new HPanel() { HAlign = HorizontalAlignment.Center, VAlign = VerticalAlignment.Center, Margin = new Thickness(0, 15, 0, 0) };
                var title = new Label() { Text = item["menuname"].ToString(), Tag = item["limitname"].ToString() };
                // The icon and the label both call defineNav. Each carries the limit name in its
                // Tag.
                title.Click += (s, ee) => { defineNav(s, ee); };
                hp.Items.Add(title);
                vblock.Items.Add(hp);
                hbItems.Items.Add(vblock);
                index++;
            }
            hbItems.Items.Add(addbill);
            hbItems.Render();
        }


        public void defineNav(object sender, EventArgs e)
        {
            // The limit name set as Tag in CreateMenu is both the permission key and the menu
            // class name.
            var limName = (sender as FrameworkElement).Tag.ToString();

            A8StartServiceProxy starService = new A8StartServiceProxy();
            // The new proxy reuses this action's RequestId for the authority call.
            starService.RequestId = this.Service.RequestId;
            starService.HasAuthority(limName, (bool result) =>
            {
                UIUtils.CheckError(!result, "对不起，您没有此项操作的权限！");
                var menu = new MenuFactory<BaseMenu>() { ClassName = limName }.ReturnMenu();
                menu._Form = Form;
                menu._evt = e;
                menu._sender = sender;
                menu.ExecuteCreatPage();
                // Event logging is queued on the dispatcher after the page has been created. The
                // log id is assigned only when the logging callback returns.
                Form.Dispatcher.BeginInvoke(() =>
                {
                    new MainServiceProxy().AddEventLog(limName, (id) =>
                    {
                        switch (limName)
                        {
                            case "LIMIT_RESET"://反结账
                                var mRESET = menu as LIMIT_RESET;
                                mRESET.action.logid = id;
                                break;
                            case "LIMIT_YEAR_CLOSE"://年度关账
                                var mYEAR_CLOSE = menu as LIMIT_YEAR_CLOSE;
                                mYEAR_CLOSE.action.logid = id;
                                break;
                            default:
                                break;
                        }
                    });
                });

            }
             );



        }

        /// <summary>
        /// Fills the grid from the server each time the form loads, using the NavTag set in
        /// Initialize.
        /// </summary>
        internal void doLoad(object sender, EventArgs e)
        {
           Service.QueryPersonalWorkTable(NavTag, (IList list) =>
            {
                CreateMenu(list);
            });
         
        }


    }
}
