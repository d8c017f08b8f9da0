/*
 * Connects a WxStockInitEditGridForm, loaded from a gaml file, to the shared init-edit-grid base
 * action by handing it the form's controls. doSave reads the form data, runs SaveCheck, copies
 * selected fields into a new hash, adds detail rows only when the grid is visible, and sends it to
 * the service's Save, passing Form.DoOk as the callback of the success message. DoEditSerial asks
 * the server for the current serial count of the chosen product and stock, and after confirmation
 * opens the serial start page modally with those parameters plus stock id, stypeid and Repair
 * state.
 */
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.LendBorrow;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;

using CarpaServer.Repair.Proxy;

using SelneFen.Common;
using SelneFen.LendBorrow;
using CarpaClient.Plug;
using CarpaClient.Repair;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace SelneFen.Repair
{
    public class WxStockInitEditGridAction : InitEditGridAction<WxStockInitEditGridForm, WxStockInitEditGridServiceProxy>
    {
        /// <summary>
        /// Each override gives the base action one control of the loaded form, so the base logic
        /// reaches the grid, quantity fields, serial panel and buttons through these members.
        /// </summary>
        protected override XWGrid Grid { get { return Form.grid; } }
        protected override NumberEdit Qty { get { return Form.qty; } }
        protected override NumberEdit NQty { get { return Form.nqty; } }
        protected override HiddenField Rate { get { return Form.rate; } }
        protected override HiddenField PTypeId { get { return Form.PTypeId; } }
        protected override HiddenField KTypeId { get { return Form.KTypeId; } }
        protected override HPanel NUnitPanel { get { return Form.nunitPanel; } }
        protected override ExpandablePageControl SerialPanel { get { return Form.SerialPanel; } }
        protected override Galbenia.Windows.Controls.Run SerialPanelRunner { get { return Form.SerialPanelRunner; } }
        protected override Galbenia.Windows.Controls.Button SerialButton { get { return Form.btnSerial; } }
        protected override Galbenia.Windows.Controls.Button OkButton { get { return Form.btnOk; } }

        public WxStockInitEditGridAction(WxStockInitEditGridForm form)
            : base(form)
        {
        }

        public WxStockInitEditGridAction()
        {
        }

        protected override WxStockInitEditGridForm CreateForm()
        {
            // The form layout comes from the gaml resource path, not from controls built in code.
            return GamlReader.LoadForm<WxStockInitEditGridForm>("Repair/WxStockInitEditGrid.gaml");
        }

        /// <summary>
        /// 保存动作
        /// </summary>
        public void doSave(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();

            SaveCheck(data);

            IHashObject validData = new HashObject();

            // GetValue supplies an empty string for a missing key, and the ?? also turns a null
            // return into an empty string.
            validData.Add("ptypeid", data.GetValue<string>("ptypeid", string.Empty) ?? string.Empty);
            validData.Add("ktypeid", data.GetValue<string>("ktypeid", string.Empty) ?? string.Empty);
            // producedate is always sent empty, while validdate is filled from the usefullifeday
            // field.
            validData.Add("producedate", "");
            validData.Add("validdate", data.GetValue<string>("usefullifeday", string.Empty) ?? string.Empty);
            validData.Add("qty", data.GetValue<decimal>("qty", 0));
            validData.Add("nqty", data.GetValue<decimal>("nqty", 0));
            validData.Add("ifserial", data.GetValue<int>("ifserial", 0));

            // isGridVisible controls whether details are added here, and it is also passed to Save
            // as a flag.
            if (isGridVisible)
            {
                // The serial count is checked only when both config flags are on and ifserial
                // equals 1; an ifserial of 0 skips it.
                if (UserConfig.mngSerial && UserConfig.serialRelation && validData.GetValue<int>("ifserial", 0) == 1)
                {
                    ValidateSerialCount();
                }
                validData.Add("details", data["details"]);
            }

            Service.Save(validData, isGridVisible, result =>
            {
                // The message appears only when the result is exactly true.
                if (result == true)
                    Galbenia.Windows.Common.MessageBox.Show("期初保存成功", () => Form.DoOk());
            });
        }

        /// <summary>
        /// 编辑序列号
        /// </summary>
        public void DoEditSerial(object sender, EventArgs args)
        {
            string ptypeId = Form.PTypeId.Value.ToString();
            string kTypeId = Form.KTypeId.Value.ToString();

            IHashObject validData = new HashObject();
            validData["ptypeid"] = ptypeId;
            validData["ktypeid"] = kTypeId;
            validData["dxType"] = "165";
            // The chained assignment sets all three keys to an empty string.
            validData["btypeName"] = validData["toKtypeid"] = validData["querySerial"] = string.Empty;

            WxStockInitBaseServiceProxy service = new WxStockInitBaseServiceProxy();
            service.GetSerial(validData, result =>
                {
                    MessageBoxConfirm.ConfirmOk("当前序列号共 " + result["serialCount"] + " 个\n\n是否继续？", () =>
                    {
                        var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.SerialStartAction), new object[0]);
                        // The copied toKtypeid is empty, so the next line overwrites it with the
                        // selected stock id.
                        validData.CopyTo(action.PageParams);
                        action.PageParams["toKtypeid"] = kTypeId;
                        action.PageParams["stypeid"] = service.GetStypeid(kTypeId);
                        action.PageParams["state"] = SearchState.Repair;
                        action.ExecuteModal();
                    });
                });
        }
    }
}
