/*
 * Collects query conditions, with Initialize defaulting the dates to SysData.MothFirstDay and
 * SysData.CruDate. doConfirm adds derived values and copies everything into PageParams. It then
 * either closes with DoOk when notre is 1, or passes the data, a new StockPtypeBuyAction and this
 * form to doExecuteMdiClose.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Framework;
using CarpaServer.QP.Stat.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using System.IO;
using CarpaClient.Utils;
using Galbenia.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Galbenia.Common;
using ObjectFactory = CarpaClient.Plug.ObjectFactory;

namespace CarpaClient.QP.Stat
{
    /// <summary>
    /// 供应商进货统计查询，供应商进货分析查询
    /// </summary>
    public class StockPtypeBuyInputAction : ReportBasePager<StockPtypeBuyInputForm,StockPtypeBuyInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startTime.Text = SysData.MothFirstDay;
            Form.endTime.Text = SysData.CruDate;
        }
        #region 查询 ，跳转报表
        public void doConfirm(object sender,EventArgs e)
        {
            IHashObject form=Form.SaveData();
            // Day count across the range; the Math.Abs below makes the order of the two dates
            // irrelevant.
            decimal intKjdays = Convert.ToDecimal(DateUtils.GetDaysBetween(Convert.ToDateTime(form["enddate"]), Convert.ToDateTime(form["startdate"])));
            // jhzq and jhbhts default to 0 when the form leaves them empty.
            form["jhzq"] = form["jhzq"] == null ? 0 : form["jhzq"];
            form["jhbhts"] = form["jhbhts"] == null ? 0 : form["jhbhts"];
            // xsts counts both ends of the range: a span that GetDaysBetween reports as 9 or -9
            // gives 10.
            form["xsts"] = Math.Abs(intKjdays) + 1;
            form.CopyTo(PageParams);
            // When the saveinput user setting is on, the scheme event's DefaultSchemeRegClick is
            // also triggered with true.
            if (UserConfig.saveinput) 
                schemeEvent.DefaultSchemeRegClick(true);
            //关闭当前窗口
            if (PageParams.GetValue<int>("notre") == 1) {
                Form.DoOk();
            }
            else
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(StockPtypeBuyAction)), form, Form);
        }
        #endregion

        public StockPtypeBuyInputAction(StockPtypeBuyInputForm form)
            : base(form)
        {
        }

        public StockPtypeBuyInputAction()
        {
        }

        protected override StockPtypeBuyInputForm CreateForm()
        {
            return GamlReader.LoadForm<StockPtypeBuyInputForm>("QP/Stat/StockPtypeBuyInput.gaml");
        }
    }
}
