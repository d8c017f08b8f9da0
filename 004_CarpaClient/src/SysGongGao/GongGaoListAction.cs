/*
 * Runs the paged announcement list. Initialize shows the add and delete buttons only when the user
 * has those permissions, and the export and print overrides use matching permission flags. Search
 * and Add each open a child action modally and refresh the grid from the child form's saved data
 * when that form raises Ok. Delete gathers the ticked rows into a comma-separated id string and,
 * after confirmation, sends it to the service. On success it reloads the pager with a copy of its
 * current query parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaClient.Plug;
using CarpaClient.Service;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Silverlight;
using System.Windows;
using System.Windows.Browser;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.SysGongGao
{
    public class GongGaoListAction : ReportBasePager<GongGaoListForm, CarpaServer.SysGongGao.Proxy.GongGaoListServiceProxy>
    {
        public GongGaoListAction(GongGaoListForm form) : base(form)
        {
        }

        public GongGaoListAction()
            : base()
        {
        }

        protected override GongGaoListForm CreateForm()
        {
            return GamlReader.LoadForm<GongGaoListForm>("SysGongGao/GongGaoList.gaml");
        }

        /// <summary>
        /// 公告列表初始化，按权限显示添加和删除按钮
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Form.Add.IsVisible = Limit.LIMIT_SYSTEM_PUBLICANNOUNCEMENT_ADD;
            Form.delete.IsVisible = Limit.LIMIT_SYSTEM_PUBLICANNOUNCEMENT_DELETE;   
        }

        /// <summary>
        /// 搜索方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Search(object sender, EventArgs e)
        {
            // The child action is built by type through ObjectFactory, and its form is then
            // reached through action.Form.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SearchGongGaoAction));
            
            action.ExecuteModal();

            action.Form.Ok += (sender1, e1) =>
            {

                // The search form's saved fields become the query passed to the grid refresh.
                IHashObject a = action.Form.SaveData();

                action.PageParams["ptypeid"] = a.GetValue<string>("ptypeid");

                GridPagerRefresh.doGridPagerRefresh(a,null,null,Form.grid);
            };
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Add(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AddGongGaoAction));

            action.ExecuteModal();

            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject a = action.Form.SaveData();
                // The add form's saved data is also used as the refresh argument, so the list
                // reloads after an announcement is added.
                GridPagerRefresh.doGridPagerRefresh(a,null,null,Form.grid);
            };
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_SYSTEM_PUBLICANNOUNCEMENT_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_SYSTEM_PUBLICANNOUNCEMENT_PRINT;
        }

        public void Delete(object sender, EventArgs e)
        {
            MultiConfirmFrame.Run("请确认删除此公告！", () =>
            {
                // Only the rows currently bound to the grid are scanned for selection.
                IList datesouce =Form.grid.DataSource;
                string id = "";
                for (int i = 0; i < datesouce.Count; i++)
                {
                    IHashObject a = (IHashObject)datesouce[i];
                    // A row counts as selected only when its selected value reads exactly "True";
                    // a missing value defaults to "" and the row is skipped.
                    if (a.GetValue<string>("selected", "") == "True")
                    {
                        // A comma follows each id, so selected ids 3 and 7 give "3,7,". With
                        // nothing ticked, the empty string is still sent.
                        id += a["id"].ToString();
                        id += ",";
                    }
                }
                Service.Delete(id, a =>
                {
                    if (a)
                    {
                        MessageBox.Show("删除成功");
                        // Cloning the current query parameters makes the refresh reload the same
                        // filter rather than reset it.
                        IHashObject paramshash = Form.grid.Pager.QueryParams.Clone();
                        Form.grid.Pager.Refresh(paramshash);
                    }
                    else
                    {
                        MessageBox.Show("删除失败");
                    }
                });
            });
        }
    }
}
