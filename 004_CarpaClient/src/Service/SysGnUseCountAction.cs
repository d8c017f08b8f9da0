/*
 * Shows a report of usage counts between a start and end date. The page parameters choose the
 * mode. An nflag of "1" shows only the ncount column, and "2" shows the fullname, eventdate and ip
 * detail columns. doInput opens an input dialog whose values are merged into the pager's query,
 * then re-applies the same date labels and column rules after the grid reloads. Export and print
 * are allowed according to the matching Limit flags.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using CarpaClient.Service;

namespace CarpaClient.Service
{
    public class SysGnUseCountAction : ReportBasePager<SysGnUseCountForm, SysGnUseCountServiceProxy>
    {
        #region "初始化"

        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = this.PageParams.GetValue<string>("startdate", "");
            this.Form.enddate.Text = this.PageParams.GetValue<string>("enddate", "");
            // The nflag rules work like this: "1" shows ncount and hides the three detail columns;
            // "2" does the reverse; a missing or other value such as "" hides all four.
            this.Form.grid.FindColumn("ncount").IsVisible = this.PageParams.GetValue<string>("nflag", "") == "1";
            this.Form.grid.FindColumn("fullname").IsVisible = this.PageParams.GetValue<string>("nflag", "") == "2";
            this.Form.grid.FindColumn("eventdate").IsVisible = this.PageParams.GetValue<string>("nflag", "") == "2";
            this.Form.grid.FindColumn("ip").IsVisible = this.PageParams.GetValue<string>("nflag", "") == "2";
        }

        #endregion "初始化"

        #region "权限方法"

        //导出
        public override bool ExportLimit() 
        {
            return Limit.LIMIT_SYSGN_USE_COUNT_EXPORT;
        }

        //打印
        public override bool PrintLimit()
        {
            return Limit.LIMIT_SYSGN_USE_COUNT_PRINT;
        }


        #endregion "权限方法"


        #region "工具栏菜单"

        /// <summary>
        /// 点击查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doInput(object sender, EventArgs e)
        {
            // The dialog is created through ObjFty; the "notre" parameter set to 1 is passed to
            // the input action before it runs modally.
            PageAction action = ObjFty.New<CarpaClient.Service.SysGnUseCountInputAction>();
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            // The Ok handler is attached after ExecuteModal returns, and it reads the dialog's
            // form, so the dialog's values are still available here.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // The pager's current query parameters are cloned so that merging the dialog data
                // does not change them until Refresh is called with the new set.
                IHashObject pageParams = Form.grid.Pager.QueryParams.Clone();
                IHashObject data = action.Form.SaveData(false, true);
                // CopyTo writes the dialog values over the cloned parameters, so keys such as
                // startdate, enddate and nflag replace the previous query while other paging keys
                // are kept.
                data.CopyTo(pageParams);

                Form.grid.Pager.Refresh(pageParams, delegate()
                {
                    // The labels and columns are updated only in the refresh callback, from the
                    // dialog data and not from PageParams, so they follow the query that was just
                    // run.
                    this.Form.startdate.Text = data.GetValue<string>("startdate","");
                    this.Form.enddate.Text = data.GetValue<string>("enddate","");
                    this.Form.grid.FindColumn("ncount").IsVisible = data.GetValue<string>("nflag", "") == "1";
                    this.Form.grid.FindColumn("fullname").IsVisible = data.GetValue<string>("nflag", "") == "2";
                    this.Form.grid.FindColumn("eventdate").IsVisible = data.GetValue<string>("nflag", "") == "2";
                    this.Form.grid.FindColumn("ip").IsVisible = data.GetValue<string>("nflag", "") == "2";
                });
            };
        }



        #endregion "工具栏菜单"

        public SysGnUseCountAction(SysGnUseCountForm form)
            : base(form)
        {
        }

        public SysGnUseCountAction()
        {
        }

        protected override SysGnUseCountForm CreateForm()
        {
            return GamlReader.LoadForm<SysGnUseCountForm>("Service/SysGnUseCount.gaml");
        }

    }
}
