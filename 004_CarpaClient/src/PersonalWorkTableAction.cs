/*
 * Builds a personal workbench of shortcut tiles. doLoaded queries the user's saved shortcuts, and
 * CreateLable lays them out four to a row, each with an image and a caption, followed by an add
 * tile. Clicking a tile runs defineNav, which asks the server whether the user holds the limit
 * name stored in the tile's Tag, then builds and opens the matching menu page and logs the visit.
 * The add tile calls doAddBill, which opens the shortcut picker and rebuilds the tiles from its
 * result or from a fresh query.
 */
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using CarpaServer.Proxy;
using Galbenia.Windows.Common;
using System;
using System.Collections;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.CreateMenu;
using System.Windows;
using CarpaClient.Common;
using CarpaServer.Start.Proxy;
using Galbenia.Windows;

namespace CarpaClient
{
    public class PersonalWorkTableAction :
      ReportBasePager<PersonalWorkTableForm, PersonalWorkTableServiceProxy> //标准报表类型
    {
        #region 重载方法
        /// <summary>
        /// 重载初始化方法 
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region 事件方法

        /// <summary>
        /// 添加常用功能
        /// </summary>
        internal void doAddBill(object sender, EventArgs e)
        {
            // Does nothing when SysData.IsInvocation is 0, so the picker never opens in that case.
            if (SysData.IsInvocation == 0) return;
            var action = ObjectFactory.Create<oftenUsingFuncAction>(typeof(oftenUsingFuncAction));
            action.PageParams["type"] = 1;
            action.ExecuteModal();

            action.Form.Ok += (sForm, eForm) =>
            {
                // If the picker returns null or an empty list, the tiles are rebuilt from a new
                // server query instead of from an empty page.
                IList data = action.ReturnData;
                if (data == null || data.Count <= 0)
                {
                    Service.QueryPersonalWorkTable((IList list) =>
                    {
                        CreateLable(list);
                    });
                }
                else
                {
                    CreateLable(data);
                }
            };
        }

        /// <summary>
        /// 创建按钮
        /// </summary>
        /// <param name="navData"></param>
        private void CreateLable(IList navData)
        {
            // Clearing first makes every call replace the tiles rather than add to them.
            this.Form.hbItem.Items.Clear();
            VBlock vb = this.Form.hbItem;
            // i is the position of the next tile in its row, from 1 to 4. At 1 a new row panel
            // starts.
            int i = 1;
            HPanel hp = new HPanel();
            // Each item must be an IHashObject with "limitname" and "menuname" entries.
            foreach (IHashObject iho in navData)
            {
                if (i == 1)
                {
                    hp = new HPanel();
                }
                VPanel vp = new VPanel();
                vp.Width = 208;
                vp.Height = 150;
                vp.HAlign = HorizontalAlignment.Center;
                vp.VAlign = VerticalAlignment.Center;
                vp.Margin = new Thickness(22);
                VPanel vpInclude = new VPanel();
                vpInclude.HAlign = HorizontalAlignment.Center;
                vpInclude.VAlign = VerticalAlignment.Center;
                Image image = new Image();
                image.Url = "images/personalworkitem.png";
                image.UrlKind = UrlKind.File;
                image.Width = 100;
                image.Height = 100;
                // The image and the label both carry the limit name in Tag and share defineNav,
                // which reads the name back from whichever was clicked.
                image.Tag = iho["limitname"].ToString();
                image.Click += new EventHandler(defineNav);
                vpInclude.Items.Add(image);
                HPanel hpBtn = new HPanel();
                hpBtn.HAlign = HorizontalAlignment.Center;
                hpBtn.VAlign = VerticalAlignment.Center;
                Label label = new Label();
                label.Text = iho["menuname"].ToString();
                label.Tag = iho["limitname"].ToString();
                label.Click += new EventHandler(defineNav);
                hpBtn.Items.Add(label);
                vpInclude.Items.Add(hpBtn);
                vp.Items.Add(vpInclude);
                hp.Items.Add(vp);
                // After the fourth tile the full row is added and i goes back to 1. With 6 items,
                // row one is added here and items 5 and 6 stay in hp.
                if (i == 4)
                {
                    i = 0;
                    vb.Items.Add(hp);
                }
                i++;
            }
            VPanel vp1 = new VPanel();
            vp1.Width = 208;
            vp1.Height = 150;
            vp1.HAlign = HorizontalAlignment.Center;
            vp1.VAlign = VerticalAlignment.Center;
            vp1.Margin = new Thickness(22);
            VPanel vpInclude1 = new VPanel();
            vpInclude1.HAlign = HorizontalAlignment.Center;
            vpInclude1.VAlign = VerticalAlignment.Center;
            Image image1 = new Image();
            image1.Url = "images/add.png";
            image1.UrlKind = UrlKind.File;
            image1.Width = 100;
            image1.Height = 100;
            image1.Click += doAddBill;
            vpInclude1.Items.Add(image1);
            vp1.Items.Add(vpInclude1);
            // With 6 items the add tile joins the open row of two. With 8 or 0 items it gets a new
            // row of its own with a margin of 10. In every case that final row is added below.
            if (navData.Count % 4 > 0)
            {
                hp.Items.Add(vp1);
            }
            else if (navData.Count % 4 == 0 || navData.Count == 0)
            {
                hp = new HPanel();
                hp.Margin = new Thickness(10);
                hp.Items.Add(vp1);
            }
            vb.Items.Add(hp);
            vb.Render();
        }

        /// <summary>
        /// 定位菜单
        /// </summary>
        public void defineNav(object sender, EventArgs e)
        {
            string limName = (sender as FrameworkElement).Tag.ToString();
            A8StartServiceProxy proxys = new A8StartServiceProxy();
            // The start-service proxy reuses this page service's RequestId for the permission
            // check.
            proxys.RequestId = this.Service.RequestId;

            proxys.HasAuthority(limName, result =>
            {
                // A failed permission check is passed to UIUtils.CheckError with the no-permission
                // message.
                UIUtils.CheckError(!result, "对不起，您没有此项操作的权限！");
                // The menu class is chosen by the limit name itself. It receives the form, sender
                // and event before its page is created.
                var menu = new MenuFactory<BaseMenu>() { ClassName = limName }.ReturnMenu();
                menu._Form = this.Form;
                menu._evt = e;
                menu._sender = sender;
                menu.ExecuteCreatPage();

                // The visit is logged through the dispatcher after the page opens. For LIMIT_RESET
                // and LIMIT_YEAR_CLOSE, the returned log id is stored on the menu's action.
                this.Form.Dispatcher.BeginInvoke(new Action(() =>
                {
                    new MainServiceProxy().AddEventLog(limName, (string id) =>
                    {
                        if (limName == "LIMIT_RESET")
                        {
                            var res = menu as LIMIT_RESET;
                            res.action.logid = id;
                        }
                        else if (limName == "LIMIT_YEAR_CLOSE")
                        {
                            var res = menu as LIMIT_YEAR_CLOSE;
                            res.action.logid = id;
                        }
                    });
                }));
            });
        }
        #endregion

        internal void doLoaded(object sender, EventArgs e)
        {
            // The first build of the tiles uses the server's saved list.
            Service.QueryPersonalWorkTable((IList list) =>
            {
                CreateLable(list);
            });
        }

        public PersonalWorkTableAction(PersonalWorkTableForm form) : base(form)
        {
        }

        public PersonalWorkTableAction()
        {
        }

        protected override PersonalWorkTableForm CreateForm()
        {
            return GamlReader.LoadForm<PersonalWorkTableForm>("PersonalWorkTable.gaml");
        }
    }
}
