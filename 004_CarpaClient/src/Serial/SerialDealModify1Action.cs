namespace CarpaClient.Serial
{
    using Carpa.Collections;
    using Galbenia.Common;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Gaml;
    using System;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using SelneFen.Serial;

    /// <summary>
    /// Edits the master record of a serial number used in other bills (SaveSerialData of
    /// SerialDealModify1Service), the twin of SerialDealModifyAction; cargoid, itemid and durl come
    /// from page parameters.
    /// </summary>
    public class SerialDealModify1Action : Galbenia.Windows.Controls.PageAction<SerialDealModify1Form, CarpaServer.Serial.Proxy.SerialDealModify1ServiceProxy>
    {
        public SerialDealModify1Action(SerialDealModify1Form form)
            : base(form)
        {
        }

        public SerialDealModify1Action()
        {
        }

        protected override SerialDealModify1Form CreateForm()
        {
            return GamlReader.LoadForm<SerialDealModify1Form>("Serial/SerialDealModify1.gaml");
        }

        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            if (UserConfig.mngSerial)
            {
                // The nuser label turns blue and the rest of this setup runs only when
                // UserConfig.mngSerial is on.
                base.Form.nuser.LabelTextColor = "blue";

                //是否启用修改成本价权限
                if (!Limit.LIMIT_CHECKCOSTPRICE)
                {
                    // Without LIMIT_CHECKCOSTPRICE the cost is masked as "****".
                    base.Form.costprice.Text = "****";
                }

                // Opened from the FactSerialDeal page, panels p4–p6 and p8–p10 are hidden.
                if (base.PageParams.GetValue<string>("durl", "") == "~/Serial/FactSerialDeal.gaml")
                {
                    base.Form.p4.IsVisible = false;
                    base.Form.p5.IsVisible = false;
                    base.Form.p6.IsVisible = false;
                    //右端
                    base.Form.p8.IsVisible = false;
                    base.Form.p9.IsVisible = false;
                    base.Form.p10.IsVisible = false;
                }
            }
        }
        #endregion
        #region 保存修个数据
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject obj2 = base.Form.SaveData();
            // Dates go to the server as strings; a null date becomes "".
            obj2["inktypetime"] = (obj2["inktypetime"] == null) ? "" : DateUtils.DateToStr( obj2["inktypetime"]);
            obj2["outktypetime"] = (obj2["outktypetime"] == null) ? "" : DateUtils.DateToStr( obj2["outktypetime"]);
            obj2["kname"] = base.Form.kfullname.Text;
            // A masked "****" name falls back to the btypeid2 value rather than sending the mask.
            obj2["gname"] = (base.Form.gfullname.Text != "****") ? base.Form.gfullname.Text : base.Form.btypeid2.Value;
            // The mask check reads gfullname, not jfullname, so both names switch source together.
            obj2["xname"] = (base.Form.gfullname.Text != "****") ? base.Form.jfullname.Text : base.Form.btypeid1.Value;
            obj2["cargoid"] = base.PageParams["cargoid"];
            obj2["itemid"] = base.PageParams["itemid"];
            obj2["durl"] = base.PageParams.GetValue<string>("durl", "");
            #region 保存数据
            base.Service.ShowWaiting(base.Form, "请稍候...");
            // The save is asynchronous; the result arrives in this callback, and 0 or less means
            // failure.
            base.Service.SaveSerialData(obj2, (r) =>
            {
                // SaveSerialData answers 0 (serial stock short), -1 (risk control) or -2 (serial
                // already shelved) when it does not save, as its proxy states.
                if (r <= 0)
                {
                    UIUtils.CheckError(true, "数据保存失败！");
                }
                else
                {
                    MessageBox.Show("数据保存成功！", delegate
                    {
                        // The form closes only after the success message is dismissed.
                        base.Form.DoOk();
                    });
                }
            }
                );
            #endregion
        }
        #endregion
    }
}
