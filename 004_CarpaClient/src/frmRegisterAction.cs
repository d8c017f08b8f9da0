/*
 * Runs a store registration page. Initialize loads the current user's price limit data, builds the
 * store-type and price-type lists, fills the controls from page parameters and, without modify
 * permission, makes the form read-only. DoSure checks the input and then makes chained
 * EditMenDInfo calls. Each call gets a fresh entity from SetParameters, and each reply's callback
 * issues the next call. The final reply refreshes the "mdtype" cache and closes the form.
 * DoMenTypeChange shows or hides the extra panels when the store type changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using CarpaServer.Proxy;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
namespace CarpaClient
{
    public class frmRegisterAction : PageAction<frmRegisterForm, frmRegisterServiceProxy>
    {

        /// <summary>
        /// Filled once in Initialize from the service for the current user ID, before InitPrice
        /// runs.
        /// </summary>
        private IList F_UserPriceData;
        /// <summary>
        /// Copied from the client system settings during Initialize.
        /// </summary>
        private bool F_SysConUserPrice;

        /// <summary>
        /// Sets up the form's controls and the discount scale before calling base.Initialize, then
        /// loads the data and fills the controls.
        /// </summary>
        public override void Initialize()
        {
            
            Form.teDiscount.DecimalScale = CarpaClient.DitDefInfo.DitDiscount;

            Form.MenTranPwd.CharsKind = CharsKind.Numeric;
            
            base.Initialize();

            F_UserPriceData = Service.GetUserPriceLimitData(CarpaClient.UserInfo.UserID);
            F_SysConUserPrice = CarpaClient.SysCon.SysConUserPrice;

            InitPrice();
            
            // -1 means the page was opened without a store type, so the default index 0 set below
            // is kept.
            int menType = PageParams.GetValue<int>("mentype", -1);

            // The list always holds id "3" at index 0. Id "1" is added at index 1 only when the
            // server context's mentype converts to 2. A missing key converts to 0, so that case
            // leaves a single entry.
            IHashObjectList menTypeList = new HashObjectList();
            IHashObject menTypeItem = new HashObject();            
            menTypeItem["mentypeid"] = "3";
            menTypeItem["mentype"] = "自营店";
            menTypeList.Add(menTypeItem);

            if (Convert.ToInt32(ServerContext["mentype"]) == 2)
            {
                IHashObject NotMenTypeItem = new HashObject();
                NotMenTypeItem["mentypeid"] = "1";
                NotMenTypeItem["mentype"] = "加盟店";
                menTypeList.Add(NotMenTypeItem);
            }

            Form.teMenType.DataSource = menTypeList;
            Form.teMenType.SelectedIndex = 0;

            // For example, a parameter of 1 selects index 1, which is the id "1" entry when that
            // entry exists.
            if (menType != -1)
            {
                // The page parameter holds the type id (3 or 1), but the control wants an index,
                // so 3 maps to 0 and anything else to 1. The index is set after DataSource is
                // assigned.
                Form.teMenType.SelectedIndex = menType == 3 ? 0 : 1;
            }

            Form.teUserCode.Text = PageParams.GetValue<string>("mencode");
            Form.teFullName.Text = PageParams.GetValue<string>("menname");
            Form.Ktype.Value = PageParams.GetValue<string>("ktypeid", "");
            Form.Ktype.Text = PageParams.GetValue<string>("kfullname", "");
            Form.teTel.Text = PageParams.GetValue<string>("tel");
            Form.teComment.Text = PageParams.GetValue<string>("mendemo");

            string rTypeid = PageParams.GetValue<string>("rtypeid", "");
            string rFullName = PageParams.GetValue<string>("rfullname", "");
            // RType and Btype are written both to the data controller fields and to the control's
            // Value and Text, so the bound record and the visible text agree.
            Form.DataController.SetValue(Form.RType.DisplayField, rFullName);
            Form.DataController.SetValue(Form.RType.DataField, rTypeid);
             
            Form.RType.Value = rTypeid;
            Form.RType.Text = rFullName;           

            

            // Without page parameters, the price type defaults to "0013" and the discount to 0.
            Form.tePriceType.Value = PageParams.GetValue<string>("pricetype", "0013");

            Form.teDiscount.Value = PageParams.GetValue<decimal>("discount", 0);
            
            string bTypeid = PageParams.GetValue<string>("btypeid", "");
            string bFullName = PageParams.GetValue<string>("bfullname", "");
            Form.DataController.SetValue(Form.Btype.DisplayField, bFullName);
            Form.DataController.SetValue(Form.Btype.DataField, bTypeid);
            Form.Btype.Value = bTypeid;
            Form.Btype.Text = bFullName;            
            Form.MenTranPwd.Text = PageParams.GetValue<string>("mentranpwd", "");
            // The outbound warehouse panels are shown and filled here only when the selected
            // type's value is "1". Later changes of type are handled by DoMenTypeChange.
            if (Form.teMenType.Value != null && Form.teMenType.Value.ToString() == "1")
            {
                Form.VSpacer1.IsVisible = Form.VSpacer2.IsVisible = Form.HPanel1.IsVisible = Form.HPanel2.IsVisible = true;
                string zcOutKTypeId = PageParams.GetValue<string>("outktypeid", "");
                string zcOutKTypeName = PageParams.GetValue<string>("outkfullname", "");
                Form.DataController.SetValue(Form.OutKtype.DisplayField, zcOutKTypeName);
                Form.DataController.SetValue(Form.OutKtype.DataField, zcOutKTypeId);
                Form.OutKtype.Value = zcOutKTypeId;
                Form.OutKtype.Text = zcOutKTypeName;
            }

            // Without modify permission 893, SetReadonly(true) locks the editable fields and
            // disables the confirm button.
            if (!CarpaClient.Common.LimitUtils.Limit(893, OperatorLimit.MODIFY, 0))
            {
                SetReadonly(true);
            }

        }


        /// <summary>
        /// Orders the price types from the server context by the fixed code sequence below. Each
        /// AddPriceType call appends every entry with that code. Entries whose code is not listed
        /// are added afterwards only if their issystem is 0.
        /// </summary>
        private void InitPrice()
        {
            IList PriceType = this.ServerContext["PriceType"] as IList;
            HashObjectList LocalPriceType = new HashObjectList();
            AddPriceType(LocalPriceType, PriceType, "0000");
            AddPriceType(LocalPriceType, PriceType, "0002");
            AddPriceType(LocalPriceType, PriceType, "0003");
            AddPriceType(LocalPriceType, PriceType, "0004");
            AddPriceType(LocalPriceType, PriceType, "0001");
            AddPriceType(LocalPriceType, PriceType, "0101");
            AddPriceType(LocalPriceType, PriceType, "0014");
            AddPriceType(LocalPriceType, PriceType, "0013");

            SetNotIsSystemPriceType(LocalPriceType, PriceType);
            Form.tePriceType.DataSource = LocalPriceType;
        }

        /// <summary>
        /// Appends, in source order, each entry whose issystem is 0 and whose prtypeid is not
        /// "0000".
        /// </summary>
        private void SetNotIsSystemPriceType(IList PriceType, IList Right)
        {
            foreach (IHashObject obj in Right)
            {
                if (obj.GetValue<int>("issystem") == 0 && obj.GetValue<string>("prtypeid", string.Empty) != "0000")
                {
                    PriceType.Add(obj);
                }
            }
        }

        /// <summary>
        /// A missing prtypeid reads as an empty string, so it never matches the non-empty codes
        /// passed in.
        /// </summary>
        private void AddPriceType(IList PriceType, IList Right, string prTypeid)
        {
            foreach (IHashObject obj in Right)
            {
                if (obj.GetValue<string>("prtypeid", string.Empty) == prTypeid)
                {
                    PriceType.Add(obj);
                }
            }
        }

        /// <summary>
        /// Each check gets its condition and message. The two store-type checks run before any
        /// Value conversion, because SetParameters later calls ToString on that value.
        /// </summary>
        internal void DoSure(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.teMenType.Value == null, "请选择门店类型！");
            UIUtils.CheckError(Form.teMenType.SelectedIndex == -1, "请选择门店类型！");
            UIUtils.CheckError(Form.teUserCode.Text.Trim() == string.Empty, "门店编号为空！");
            UIUtils.CheckError(Form.teFullName.Text.Trim() == string.Empty, "门店名称为空！");
            UIUtils.CheckError(Form.teFullName.Text.Trim() == "总店", "【总店】不能设置为门店名称！");
            UIUtils.CheckError((Convert.ToInt32(Form.teMenType.Value) < 0), "请选择门店类别！");
            // When index 1 is selected, both a unit and a return warehouse are required. If either
            // is blank, an alert is shown, that control gets focus and the method returns without
            // calling the service.
            if (Form.teMenType.SelectedIndex == 1 && string.IsNullOrEmpty(Form.Btype.Value.ToString()))
            {
                UIUtils.CheckAlert(true, "请选择门店单位！");
                Form.Btype.Focus();                    
                return ;
            }
            if (Form.teMenType.SelectedIndex == 1 && string.IsNullOrEmpty(Form.OutKtype.Value.ToString()))
            {
                UIUtils.CheckAlert(true, "请选择退货仓库！");
                Form.OutKtype.Focus();
                return ;
            }
            // The first call always uses mode 4. Its callback checks the result and then issues a
            // second call: mode 5 when the page's menid is nonzero, otherwise mode 2. This nesting
            // means the second request is sent only after the first reply arrives.
            Service.EditMenDInfo(SetParameters(4), obj =>
            {
                System.Int32 result = obj.GetValue<System.Int32>("result", 0);
                if (this.PageParams.GetValue<int>("menid") != 0)
                {
                    UIUtils.CheckError(result < 0, obj.GetValue<System.String>("@retmsg", string.Empty));
                    Service.EditMenDInfo(SetParameters(5), UpdateResult =>
                    {
                        var r = UpdateResult.GetValue<System.Int32>("result", 0);
                        // -3 is checked before the general negative case, so it gets its own
                        // message.
                        UIUtils.CheckError(r == -3, "所选仓库可能已经被删除或分类，请重新选择！");
                        UIUtils.CheckError(r < 0, UpdateResult.GetValue<System.String>("@retmsg", string.Empty));
                        // The id returned by the server is used to drop and then refresh the
                        // cached "mdtype" entry before the form closes with DoOk.
                        System.Int32 menid = UpdateResult.GetValue<System.Int32>("@retmenid", 0);
                        XWClientBaseInfoCache.InvalidateBaseInfoCache("mdtype", menid.ToString());
                        XWClientBaseInfoCache.UpdateCache("mdtype", "mdtypeid", menid.ToString());
                        this.Form.DoOk();
                    });
                }
                else
                {
                    UIUtils.CheckError(result < 0, obj.GetValue<System.String>("@retmsg", string.Empty));
                    Service.EditMenDInfo(this.SetParameters(2), SaveResult =>
                    {
                        UIUtils.CheckError(SaveResult.GetValue<System.Int32>("result", 0) < 0, SaveResult.GetValue<System.String>("@retmsg", string.Empty));
                        System.Int32 menid = SaveResult.GetValue<System.Int32>("@retmenid", 0);
                        XWClientBaseInfoCache.InvalidateBaseInfoCache("mdtype", menid.ToString());
                        XWClientBaseInfoCache.UpdateCache("mdtype", "mdtypeid", menid.ToString());
                        this.Form.DoOk();
                    });
                }
            });


        }

        /// <summary>
        /// Sets IsReadOnly on the listed editors and enables the confirm button only when they are
        /// editable. Ktype and MenTranPwd are not changed.
        /// </summary>
        public void SetReadonly(bool only)
        {
            Form.teUserCode.IsReadOnly = only;
            Form.teFullName.IsReadOnly = only;
            Form.teTel.IsReadOnly = only;
            Form.teComment.IsReadOnly = only;
            Form.btnSure.IsEnabled = !only;
            Form.teMenType.IsReadOnly = only;
            Form.RType.IsReadOnly = only;
            Form.tePriceType.IsReadOnly = only;
            Form.teDiscount.IsReadOnly = only;
            Form.Btype.IsReadOnly = only;
            Form.OutKtype.IsReadOnly = only;

        }

        /// <summary>
        /// Builds the request from the current control values every time it is called, so each
        /// request reflects the form as it is at that moment. iMode is sent as "cwork".
        /// </summary>
        private IHashObject SetParameters(int iMode)
        {
            string mentype = Form.teMenType.Value.ToString();
            IHashObject entity = new HashObject();
            entity["cwork"] = iMode;
            entity["menid"] = PageParams.GetValue<int>("menid");
            entity["mencode"] = Form.teUserCode.Text;
            entity["menname"] = Form.teFullName.Text;
            entity["ktypeid"] = Form.Ktype.Value;
            entity["tel"] = Form.teTel.Value;
            entity["comment"] = Form.teComment.Text;
            entity["operatorid"] = CarpaClient.UserInfo.UserID;
            entity["mentype"] = mentype;
            entity["rtypeid"] = Form.RType.Value;
            entity["pricetype"] = Form.tePriceType.Value;
            entity["discount"] = Form.teDiscount.Value;
            entity["btypeid"] = Form.Btype.Value;
            entity["outktypeid"] = Form.OutKtype.Value;
            entity["mentranpwd"] = Form.MenTranPwd.Text;
            // For type "3", the entered region, discount and return warehouse are blanked and the
            // price type is forced to "0000". Whatever those controls hold is not sent.
            if (mentype == "3")
            {
                entity["rtypeid"] = "";
                entity["pricetype"] = "0000";
                entity["discount"] = "";
                entity["outktypeid"] = "";
            }
            return entity;
        }


        /// <summary>
        /// The panels are visible exactly when index 1 is selected, and hidden for any other
        /// selection, including -1.
        /// </summary>
        internal void DoMenTypeChange(object sender, EventArgs e)
        {
            Form.VSpacer1.IsVisible = Form.VSpacer2.IsVisible = Form.HPanel1.IsVisible = Form.HPanel2.IsVisible = Form.teMenType.SelectedIndex == 1;
        }

        internal void DoFormLoading(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wraps an existing form instance through the base constructor.
        /// </summary>
        public frmRegisterAction(frmRegisterForm form)
            : base(form)
        {
        }

        public frmRegisterAction()
        {
        }

        /// <summary>
        /// Builds the form from the frmRegister.gaml layout through GamlReader.
        /// </summary>
        protected override frmRegisterForm CreateForm()
        {
            return GamlReader.LoadForm<frmRegisterForm>("frmRegister.gaml");
        }

    }
}
