/*
 * Shows borrowed and lent serial numbers in a paged report grid and handles the actions on that
 * grid. Export and print rights come from two Limit flags. The filter dialog's values are
 * rewritten into query parameters and handed to the grid's pager. Trace, input and add each open
 * another page, and trace passes along the selected row's serial and product name. Delete asks
 * twice before calling the service and refreshing the grid. Cell rendering colours the status
 * column from each row's color field.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Serial.Proxy;
using System;

namespace CarpaClient.Serial
{
    public class LendSerialDealAction : ReportBasePager<LendSerialDealForm, LendSerialDealServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_BORROWLENDSERIAL_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BORROWLENDSERIAL_SEARCH_PRINT;
        }

        public void doTrace(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // Trace and delete both do nothing when no row is selected.
            if (row == null) return;
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(SerialGzAction));
            pa.PageParams["serial"] = row["serial"].ToString();
            pa.PageParams["querytype"] = "0";
            pa.PageParams["pfullname"] = row["pfullname"].ToString();
            pa.ExecuteMDI();
        }

        public void doFilter(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(LendSerialDealFilterAction));
            action.ExecuteModal();
            // Each time the filter form raises Ok, this handler reads its values, rewrites three
            // of them and refreshes the pager with the result.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();
                // A state of "99999" becomes an empty string before the query; any other state
                // passes through unchanged.
                data["state"] = (data["state"].ToString() == "99999" ? "" : data["state"]);
                // The flag is inverted into text: a checked mh box gives "0" and an unchecked one
                // gives "1".
                data["mh"] = (Convert.ToBoolean(data["mh"]) ? "0"  :"1" );
                // Every % the user typed is wrapped in brackets, e.g. "A%1" becomes "A[%]1".
                data["serial"] = (data["serial"].ToString().Replace("%", "[%]"));
                Form.grid.Pager.Refresh(data);
            };
        }

        public void doInput(object sender, EventArgs e)
        {
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(LendSerialDealInputAction));
            pa.ExecuteModal();
        }

        public void doAddSerial(object sender, EventArgs e)
        {
            MessageBoxConfirm.ConfirmOk("此功能是为升级后借欠的序列号与实际的借欠数量不等而设计的\n\n使用该功能可能会造成借欠的序列号管理混乱，是否继续！", delegate {
                PageAction pa = ObjectFactory.Create<PageAction>(typeof(LendSerialAddAction));
                pa.ExecuteModal();
                new ActionFormEvent().doClosedRefreshPage(Form.grid, pa);
            });
        }

        public void doDelSerial(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            MessageBoxConfirm.ConfirmOk("* 序列号删除后无法找回，是否要删除名为【" + row["serial"].ToString() + "】的序列号？ *" +
                "\n\n * 序列号删除后，可能导致库存商品的数量与当前的序列号数量不符！* " +
                "\n\n * 如要删除，请点击[确定] * " +
                "\n\n * 如要放弃，请点击[取消] * " +
                "\n\n 注意：如点确定,系统会让您再确认一次", delegate {
                // The second confirmation runs inside the first one's OK callback, so a delete
                // needs two OK clicks before the service is called.
                MessageBoxConfirm.ConfirmOk("您确定要继续执行删除名为【" + row["serial"].ToString() + "】的序列号吗？\n\n * 如要删除，请点击[确定] * " +
                    "\n\n * 如要放弃，请点击[取消] *", delegate {
                        Service.ShowWaiting(Form, "请稍候...");
                        // codes and names are parallel comma lists. Result code 1 pairs with the
                        // first message and 0 with the second.
                        string codes = "1,0";
                        string names = "删除序列号成功,删除序列号失败，请确认";
                        Service.DelSerial(row["serial"].ToString(), delegate(int r) {
                            new ShowAlertMessage(r, codes, names)
                            .doShowMessageRefreshPage(1, Form.grid);
                        });
                    });
                
            });
        }

        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            string nstate = (e.RowData as IHashObject).GetValue<string>("nstate");
            IHashObject dd = (IHashObject)e.RowData;            
            if (e.Column.DataField == "nstate")
            {
                // Only the nstate column takes its text colour from the row's color value.
                // Convert.ToString gives "" when that value is null.
                e.TextColor = Convert.ToString(dd["color"]);
            }
        }

        public LendSerialDealAction(LendSerialDealForm form)
         : base(form) { }

        public LendSerialDealAction() { }

        protected override LendSerialDealForm CreateForm()
        {
            return GamlReader.LoadForm<LendSerialDealForm>("Serial/LendSerialDeal.gaml");
        }
    }
}
