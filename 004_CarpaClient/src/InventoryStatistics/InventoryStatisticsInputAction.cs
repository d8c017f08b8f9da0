/*
 * Drives the input dialog for an inventory statistics query. It defaults the end date, and shows
 * or hides an extra field when the calculation type changes. On confirm it copies the form values
 * plus display labels into a new display action's page parameters. Depending on a page parameter,
 * it either finishes the dialog or opens the display as an MDI page and closes itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using CarpaClient.Plug;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.InventoryStatistics.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.InventoryStatistics
{
    /// <summary>
    /// 库存统计信息查询录入参数界面处理类。
    /// </summary>
    public class InventoryStatisticsInputAction : ReportBasePager<InventoryStatisticsInputForm, InventoryStatisticsInputServiceProxy>
    {
        #region 方法

        public override void Initialize()
        {
            base.Initialize();
            Form.enddate.Text = SysData.CruDate;
        }


        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false,true);
            // An empty ktypeid or "00000" shows the fixed label "所辖仓库"; any other id shows the
            // selected control's text.
            data["kfullname"] = data["ktypeid"].ToString()==""||data["ktypeid"].ToString()=="00000"?"所辖仓库": Form.ktypeid.Text.ToString();
            data["jsname"] = Form.jstype.Text.ToString();
            // startdate is always the current system date; only the end date comes from the form.
            data["startdate"] = SysData.CruDate;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(InventoryStatisticsDisplayAction));
            // Parameters are copied before the display action runs, so it sees the labels added
            // above.
            data.CopyTo(action.PageParams);
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            // When notre equals 1 the dialog only finishes, and the display action built above is
            // never executed.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                action.ExecuteMDI();
                Form.Close();
            }
        }

        public void doChange(object sender, EventArgs e)
        {
            // The selected value must parse as an integer or int.Parse throws; type 4 is the only
            // one that shows jyjs.
            if (int.Parse(Form.jstype.Value.ToString()) == 4)
            {
                Form.jyjs.IsVisible = true;
                Form.jyjs.Focus(true);
            }
            else
            {
                // Other types reset jyjs to "0" before hiding it, so an earlier entry does not
                // linger.
                Form.jyjs.Text = "0";
                Form.jyjs.IsVisible = false;
            }
        }


        #endregion

        #region 构造

        public InventoryStatisticsInputAction(InventoryStatisticsInputForm form)
            : base(form)
        { }

        public InventoryStatisticsInputAction()
            : base()
        { }
        #endregion
        #region ICommandRun 成员

        protected override InventoryStatisticsInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<InventoryStatisticsInputForm>("InventoryStatistics/InventoryStatisticsInput.gaml");
        }

        #endregion
    }
}
