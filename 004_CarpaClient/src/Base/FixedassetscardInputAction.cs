/*
 * Drives the fixed-asset card query-condition dialog in two modes chosen by the "inputtype" page
 * parameter: the normal card list or, when it equals "history", the card history query. Initialize
 * relabels and adjusts the form for history mode. doConfirm saves the default scheme when
 * UserConfig.saveinput is on. It then either just closes with OK or opens the matching result page
 * with the form's data as its parameters.
 */
using System;
using CarpaClient.Account;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Web;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class FixedassetscardInputAction : ReportBasePager<FixedassetscardInputForm, FixedassetscardInputServiceProxy>
    {
        public override void Initialize()
        {
            // The mode is stored before base.Initialize, so it is already set while the base setup
            // runs.
            inputtype = this.PageParams.GetValue<string>("inputtype");
            base.Initialize();

            // In history mode the iscreat control is hidden, the date range is shown, and the
            // range is preset from SysData.MonthProcDate to SysData.CruDate.
            if (this.PageParams.GetValue<string>("inputtype") == "history")
            {
                this.Form.lblReport.Text = "固定资产卡片历史查询";
                this.Form.Title = "固定资产卡片历史查询";
                this.Form.businesstypeid.Label = "业务类型：";
                this.Form.businesstypeid.Tag = "-1";
                this.Form.iscreat.IsVisible = false;
                this.Form.opdate.IsVisible = true;
                //加载完成日期
                this.Form.opStartDate.Text = SysData.MonthProcDate;
                this.Form.opEndDate.Text = SysData.CruDate;
                this.Form.assetsstate3.Label = "卡片状态：";
                this.Form.assetsstate3.LabelAlignLength = 6;
            }
      }

      public void doConfirm(object sender, EventArgs e)
      {
          if (UserConfig.saveinput)
          {
              this.schemeEvent.DefaultSchemeRegClick(true);
          }
          // With "note" equal to "1" no result page is opened; the dialog only closes with OK.
          if (PageParams.GetValue<string>("note") == "1")
          {
              this.Form.DoOk();
          }
          else
          {
              PageAction action;
              if (this.PageParams.GetValue<string>("inputtype") == "history")
              {
                  // History mode opens FixedassetscardHistoryAction; any other inputtype,
                  // including a missing one, opens FixedassetscardListAction.
                  action = ObjectFactory.Create<PageAction>(typeof(FixedassetscardHistoryAction), new object[0]);

              }
              else
              {
                  action = ObjectFactory.Create<PageAction>(typeof(FixedassetscardListAction), new object[0]);
              }

              //传查询条件
              action.PageParams = this.Form.SaveData();

              // The result page is opened with the saved conditions before this dialog closes.
              action.ExecuteMDI();
              this.Form.DoOk();
          }
      }
      /// <summary>
      /// Clears both the category and card pickers, value and text together, so no earlier
      /// selection is left in the saved conditions.
      /// </summary>
      public void doClearOther(object sender, EventArgs e)
      {
          Form.categoryid.Value = null;
          Form.categoryid.Text = "";

          Form.cardids.Value = null;
          Form.cardids.Text = "";
      }

      public FixedassetscardInputAction(FixedassetscardInputForm form)
          : base(form)
      {
      }

      public FixedassetscardInputAction()
      {
      }

      protected override FixedassetscardInputForm CreateForm()
      {
          return GamlReader.LoadForm<FixedassetscardInputForm>("Base/FixedassetscardInput.gaml");
      }
   }
}
