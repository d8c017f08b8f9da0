/*
 * Validates the goods edit form before saving and then sends it to the server. The price checks
 * and the unit-grid checks run on form data, and the save itself is a chain of callbacks:
 * CheckWdModify asks the server to sync, CheckExistFullName checks that the full name is not
 * taken, and AddData either updates an existing record or adds a new one, depending on which id
 * the data carries. The same partial class also handles picture upload and delete for the goods,
 * regenerating the pinyin code when the full name field is left, and preparing the unit selectors,
 * which validate and snapshot the unit grid before they open.
 */
using System;
using System.Collections;

using Carpa.Collections;
using Galbenia.Common;

using Galbenia.Windows.Controls;

using CarpaClient.Plug;
using CarpaClient;

using CarpaServer.Base.Proxy;

using Galbenia.Windows.Common;



namespace CarpaClient.Base
{
    public partial class PtypeEditAction : ReportBasePager<PtypeEditForm, PtypeEditServiceProxy>
    {
        /// <summary>
        /// Rejects prices and tax rates that are zero or negative. An empty field passes because of
        /// the `!= ""` guard, so for example "0" fails while "" and "3.5" pass. A field whose text
        /// is exactly "****" is skipped completely.
        /// </summary>
        private void CheckPriceMin()
        {
            // The checks run only when PageParams has a "flag" entry whose value is not 2; with no
            // "flag" key nothing is validated.
            if (PageParams.ContainsKey("flag") && PageParams.GetValue<int>("flag") != 2)
            {
                if (Form.edprebuyprice1.Text != "****") UIUtils.CheckError(Form.edprebuyprice1.Text != "" && float.Parse(Form.edprebuyprice1.Text) <= 0, "预设进价1 必须为大于0的数！");
                if (Form.edprebuyprice2.Text != "****") UIUtils.CheckError(Form.edprebuyprice2.Text != "" && float.Parse(Form.edprebuyprice2.Text) <= 0, "预设进价2 必须为大于0的数！");
                if (Form.edprebuyprice3.Text != "****") UIUtils.CheckError(Form.edprebuyprice3.Text != "" && float.Parse(Form.edprebuyprice3.Text) <= 0, "预设进价3 必须为大于0的数！");
                if (Form.edprebuyprice4.Text != "****") UIUtils.CheckError(Form.edprebuyprice4.Text != "" && float.Parse(Form.edprebuyprice4.Text) <= 0, "预设进价4 必须为大于0的数！");
                if (Form.edprebuyprice5.Text != "****") UIUtils.CheckError(Form.edprebuyprice5.Text != "" && float.Parse(Form.edprebuyprice5.Text) <= 0, "预设进价5 必须为大于0的数！");
                if (Form.edtopbuyprice.Text != "****") UIUtils.CheckError(Form.edtopbuyprice.Text != "" && float.Parse(Form.edtopbuyprice.Text) <= 0, "最高进价 必须为大于0的数！");
                // The two default tax rate fields have no "****" exemption, unlike the price
                // fields around them.
                UIUtils.CheckError(Form.buydefaultrate.Text != "" && float.Parse(Form.buydefaultrate.Text) <= 0, "采购默认税率值 必须为大于0的数！");

                if (Form.edpresaleprice1.Text != "****") UIUtils.CheckError(Form.edpresaleprice1.Text != "" && float.Parse(Form.edpresaleprice1.Text) <= 0, "预设售价1 必须为大于0的数！");
                if (Form.edpresaleprice2.Text != "****") UIUtils.CheckError(Form.edpresaleprice2.Text != "" && float.Parse(Form.edpresaleprice2.Text) <= 0, "预设售价2 必须为大于0的数！");
                if (Form.edpresaleprice3.Text != "****") UIUtils.CheckError(Form.edpresaleprice3.Text != "" && float.Parse(Form.edpresaleprice3.Text) <= 0, "预设售价3 必须为大于0的数！");
                if (Form.edpresaleprice4.Text != "****") UIUtils.CheckError(Form.edpresaleprice4.Text != "" && float.Parse(Form.edpresaleprice4.Text) <= 0, "预设售价4 必须为大于0的数！");
                if (Form.edpresaleprice5.Text != "****") UIUtils.CheckError(Form.edpresaleprice5.Text != "" && float.Parse(Form.edpresaleprice5.Text) <= 0, "预设售价5 必须为大于0的数！");
                if (Form.edpresaleprice6.Text != "****") UIUtils.CheckError(Form.edpresaleprice6.Text != "" && float.Parse(Form.edpresaleprice6.Text) <= 0, "预设售价6 必须为大于0的数！");
                if (Form.edpresaleprice7.Text != "****") UIUtils.CheckError(Form.edpresaleprice7.Text != "" && float.Parse(Form.edpresaleprice7.Text) <= 0, "预设售价7 必须为大于0的数！");
                if (Form.edpresaleprice8.Text != "****") UIUtils.CheckError(Form.edpresaleprice8.Text != "" && float.Parse(Form.edpresaleprice8.Text) <= 0, "预设售价8 必须为大于0的数！");
                if (Form.edpresaleprice9.Text != "****") UIUtils.CheckError(Form.edpresaleprice9.Text != "" && float.Parse(Form.edpresaleprice9.Text) <= 0, "预设售价9 必须为大于0的数！");
                if (Form.edpresaleprice10.Text != "****") UIUtils.CheckError(Form.edpresaleprice10.Text != "" && float.Parse(Form.edpresaleprice10.Text) <= 0, "预设售价10 必须为大于0的数！");
                if (Form.edretailprice.Text != "****") UIUtils.CheckError(Form.edretailprice.Text != "" && float.Parse(Form.edretailprice.Text) <= 0, "零售价 必须为大于0的数！");
                if (Form.edtopsaleprice.Text != "****") UIUtils.CheckError(Form.edtopsaleprice.Text != "" && float.Parse(Form.edtopsaleprice.Text) <= 0, "最高售价 必须为大于0的数！");
                if (Form.edlowsaleprice.Text != "****") UIUtils.CheckError(Form.edlowsaleprice.Text != "" && float.Parse(Form.edlowsaleprice.Text) <= 0, "最低售价 必须为大于0的数！");
                UIUtils.CheckError(Form.saledefaultrate.Text != "" && float.Parse(Form.saledefaultrate.Text) <= 0, "销售默认税率值 必须为大于0的数！");

                // The OM price counts only while its panel is visible, so a hidden panel never
                // blocks the save.
                if (Form.omprice.Text != "****") UIUtils.CheckError(Form.OMVpanel.IsVisible && Form.omprice.Text != "" && float.Parse(Form.omprice.Text) <= 0, "OM含税单价 必须为大于0的数！");
            }
        }

        /// <summary>
        /// Cleans and validates the multi-unit grid. Blank rows are dropped, at most one default
        /// base unit is allowed, the cleaned list is written back to the grid, and then per-row and
        /// pairwise checks run. With multiple units off, or an empty details list, nothing happens.
        /// </summary>
        private void CheckUnitData()
        {
            if (!UserConfig.DoubleUnit) return;

            // The data is read fresh from the form on each call, so the checks see what the user
            // has typed so far.
            IHashObject data = Form.SaveData(false, true);


            if (((data["details"] as IList)).Count == 0) return;

            IList list = (IList)data["details"];

            bool hasDefaultBaseUnit = false;

            // The loop walks an ArrayList copy because rows are removed from the original list
            // inside it.
            foreach (IHashObject temp in new ArrayList(list))
            {
                // The flag holds only the previous row's state because it is overwritten at the
                // end of each pass. The error therefore fires when a default row directly follows
                // another default row; for example defaults on rows 1 and 2 trip it, defaults on
                // rows 1 and 3 do not.
                if (hasDefaultBaseUnit)
                    if (temp.GetValue<int>("isdefaultunit", 0) == 1)
                    {
                        UIUtils.CheckError(true, "多单位列表中不能存在多个默认基本单位！");
                        return;
                    }

                hasDefaultBaseUnit = temp.GetValue<int>("isdefaultunit", 0) == 1;

                if (string.IsNullOrEmpty(temp.GetValue<string>("usercode")) && string.IsNullOrEmpty(temp.GetValue<string>("fullname")))
                {
                    // The loop walks a copy, so rows can be removed from the list; rows with
                    // neither usercode nor fullname are meant to be dropped before the per-row
                    // checks run.
                    list.Remove(temp);
                }
            }
            // The pruned list is stored back so the later checks and the grid all see the same
            // rows.
            data["details"] = list;

            // This reads row 0 of the grid as it stands, before the grid is rebound to the pruned
            // list on the next step.
            UIUtils.CheckError(Form.grid.GetRowData(0) == null, "第一行数据必须填写");

            Form.grid.DataSource = data["details"] as IList;
            checkUserCodeOrFullName(data);
            checkDataIsTwo(data);
        }

        /// <summary>
        /// Per-row completeness check. Every row needs both usercode and fullname plus a rate that
        /// is non-empty and not the string "0". A missing entrycode is normalised to "" so later
        /// comparisons do not meet null. Reported row numbers are 1-based.
        /// </summary>
        private void checkUserCodeOrFullName(IHashObject data)
        {
            IList list = (IList)data["details"];
            bool haveBasic = false;
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject temp = list[i] as IHashObject;
                UIUtils.CheckError(string.IsNullOrEmpty(temp.GetValue<string>("usercode")) || string.IsNullOrEmpty(temp.GetValue<string>("fullname")), string.Format("第{0}行编号或者名称未填写", i + 1));
                UIUtils.CheckError(string.IsNullOrEmpty(temp.GetValue<string>("rate")), string.Format("第{0}行换算率未填写", i + 1));
                // The comparison is on text, so only a rate stored literally as "0" is caught
                // here.
                UIUtils.CheckError(temp.GetValue<string>("rate", "0") == "0", string.Format("第{0}行换算率不能为零", i + 1));
                if (temp.GetValue<string>("entrycode", "") == "")
                {
                    temp["entrycode"] = "";
                }
                // A row without an isdefaultunit value is read as "1", so it counts as having a
                // basic unit.
                if (temp.GetValue<string>("isdefaultunit", "1") == "1") haveBasic = true;
            }
            if (!haveBasic && UserConfig.DoubleUnit) UIUtils.CheckError(true, "多单位必须存在默认基本单位！");
        }

        /// <summary>
        /// Cross-row duplicate checks. Each row's entrycode is compared with the product's own
        /// barcode when barcodes are in use. Then every ordered pair of distinct rows is compared
        /// by unitsid and by entrycode, so a clash between rows 1 and 3 is met at i=0, j=2 first.
        /// </summary>
        private void checkDataIsTwo(IHashObject data)
        {
            // The product-level barcode is read once and compared with each row below.
            string entrycode = Form.edEntryCode.Value.ToString();

            IList list = (IList)data["details"];
            int numa = 0;   //记录‘进货’的个数
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject temp = list[i] as IHashObject;
                //和商品条码判断重复有联系
                UIUtils.CheckError(!string.IsNullOrEmpty(entrycode) && temp.GetValue<string>("entrycode", "") == entrycode && Form.IfUseEntryCode.IsChecked, "商品条码和第{0}行条码重复！", i + 1);
                // Counts rows whose ratetype is 1; the count is not read afterwards within this
                // method.
                if (temp.GetValue<int>("ratetype") == 1) numa = numa + 1;
                for (int j = 0; j < list.Count; j++)
                {
                    IHashObject datarow = list[j] as IHashObject;
                    // The i == j exclusion stops a row from matching itself, since the inner loop
                    // covers the whole list including the outer row.
                    UIUtils.CheckError((CheckRowDataIsRight(temp, datarow) && (!(i == j))), string.Format("第{0}行和第{1}行编号或名称重复！", i + 1, j + 1));
                    UIUtils.CheckError((CheckRowEntryCode(temp, datarow)) && (!(i == j)), string.Format("第{0}行和第{1}行条码重复！", i + 1, j + 1));
                }
            }
        }

        /// <summary>
        /// Two rows clash on barcode only when both codes are non-empty and equal, the form's
        /// barcode option is checked, and SysData.IfUseEntryCodeEXT is off. With that setting on,
        /// repeated barcodes across units are accepted.
        /// </summary>
        private bool CheckRowEntryCode(IHashObject datarow, IHashObject temp)
        {
            if (string.IsNullOrEmpty(datarow.GetValue<string>("entrycode")) || string.IsNullOrEmpty(temp.GetValue<string>("entrycode"))) return false;
            return datarow["entrycode"].ToString() == temp["entrycode"].ToString() && Form.IfUseEntryCode.IsChecked && !SysData.IfUseEntryCodeEXT;
        }

        /// <summary>
        /// Rows are treated as duplicates when their unitsid values match as strings; usercode and
        /// fullname are not compared here.
        /// </summary>
        private bool CheckRowDataIsRight(IHashObject datarow, IHashObject temp)
        {
            return (datarow["unitsid"].ToString() == temp["unitsid"].ToString());
        }

        //保存相关单位id

        IHashObject GetDataField(IHashObject data)
        {
            // Copies the five unit-id fields into a new object. "one" is 0 when multiple units are
            // enabled and 1 otherwise.
            IHashObject field = new HashObject();
            field["baseunitid"] = data.GetValue<string>("baseunitid");
            field["buyunitid"] = data.GetValue<string>("buyunitid");
            field["saleunitid"] = data.GetValue<string>("saleunitid");
            field["stockunitid"] = data.GetValue<string>("stockunitid");
            field["assistantunitid"] = data.GetValue<string>("assistantunitid");
            field["one"] = UserConfig.DoubleUnit ? 0 : 1;
            return field;
        }

        /// <summary>
        /// First step of the save chain. AddData is reached only if the server answers "ok" here
        /// and the name check that follows also passes. Any other answer is shown to the user as
        /// the error text.
        /// </summary>
        void CheckWdModify(IHashObject data)
        {
            //检查是否已经进行了进销存操作或合同操作
            Service.SyncPtypeInfo(data, delegate (string resultcode)
            {
                if (resultcode == "ok")
                {
                    CheckExistFullName(data);
                }
                else
                {
                    UIUtils.CheckError(true, resultcode);
                }
            });
        }

        //保存价格前验证商品名称
        public void CheckExistFullName(IHashObject data)
        {
            // Second step. "YES" means the full name already exists and the save stops with that
            // message; any other reply goes on to AddData.
            Service.ExistsFullName(data, delegate (string resultcode)
            {
                if (resultcode == "YES")
                {

                    UIUtils.CheckError(true, "商品全名称与商品" + ((object)data["fullname"]).ToString() + "重复！");
                }
                else
                {
                    AddData(data);
                }
            });
        }

        /// <summary>
        /// Completes the data and sends it. A non-empty typeid means an existing goods record is
        /// updated through SavePtype. Otherwise a non-empty parid adds a goods record under that
        /// parent, and failing both, a plain add runs. Both add paths go through AddPtype.
        /// </summary>
        public void AddData(IHashObject data)
        {
            data["flag"] = PageParams.GetValue<string>("flag", "");
            // The pinyin code is generated from the full name only when the user left it empty; a
            // typed value is kept.
            data["pycode"] = (data["pycode"].Equals("")) ? StringUtils.GetPinyinCode((data["fullname"].ToString())) : data["pycode"];
            data["autotypepycode"] = StringUtils.GetPinyinCode(data["type"].ToString());
            IHashObject temphash = CostomFieldUtils.CoustomFiledBaseValue(Form, Convert.ToString(Form.edTypeid.Value), "ptype", costomCount);
            data["IsHaveCostom"] = CostomFieldUtils.IsHaveCostom(Form.vpCostom, "ptype");
            data["costomField"] = temphash;
            data["unitstype"] = UserConfig.DoubleUnit ? 1 : 0;

            //判断是否去除尾数(过秤类)
            data["isscaleweight"] = Form.IsScaleWeight.IsChecked ? 1 : 0;
            data["scaleweighttype"] = Form.IsScaleWeight.IsChecked ? Form.ScaleWeightType.Value : 0;

            //多条码数据
            data["multibarcode"] = MultiBarcode;
            //取要修改价格的行
            IHashObject price = Form.grid.SelectedRowData;

            // Before an update, the default stock is checked for a stop; a non-empty reply is
            // shown and the save is abandoned. Which check runs depends on the server version: A8
            // sends the stock grid, V3 and V1 send the single defaultstock value, and other
            // versions skip the check.
            if (data.GetValue<string>("typeid") != "") //修改品类
            {
                if (((object)ServerContext["version"]).ToString() == "A8")
                {
                    IList stockvalue = Form.gridStock.SaveData();

                    string ifStock = Service.DefaultStockIsStop(stockvalue);
                    if (ifStock != "")
                    {
                        MessageBox.Show(ifStock);
                        return;
                    }
                }
                else if (((object)ServerContext["version"]).ToString() == "V3" || ((object)ServerContext["version"]).ToString() == "V1")
                {
                    string ifStock = "";
                    string v3value = data.GetValue<string>("defaultstock", "");
                    if (v3value != "")
                    {
                        ifStock = Service.V3DefaultStockIsStop(v3value);
                    }
                    if (ifStock != "")
                    {
                        MessageBox.Show(ifStock);
                        return;
                    }
                }

                Service.SavePtype(data, delegate (bool result2)
                {
                    if (result2)
                    {
                        if (TargetForm != null)
                        {
                            // Refresh and cache invalidation happen only when a target form
                            // exists; the edit form closes on success whether or not it does.
                            Report.GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
                            XWClientBaseInfoCache.InvalidateBaseInfoCache("ptype", data["typeid"]);
                            XWClientBaseInfoCache.UpdateCache("ptype", "ptypeid", data["typeid"]);
                        }
                        Form.Close();
                    }
                    else
                    {
                        MessageBox.Show("保存商品失败！");
                    }
                });
            }
            else if (data.GetValue<string>("parid") != "") //新增商品
            {
                // The four custom-item fields start as null and are filled only when id, source
                // and the selected type text are all non-empty, so a partial selection is never
                // sent.
                data["customitemid"] = null;  //客户商品基础数据ID
                data["customitemfrom"] = null;  //来源类型 custom  unit品名
                data["customitemname"] = null;  //名称（座位名等）
                data["customitemrefid"] = null;  //关联表ID
                int sortid = (int)Form.CurrentSortID.Value;
                data["sortid"] = sortid;
                data["selectrowparid"] = PageParams.GetValue<string>("selectrowparid", "");
                if (CustomItemId.Length != 0 && CustomItemFrom.Length != 0 && Form.selectCustomItemtype.Text.Trim().Length > 0)
                {
                    data["customitemid"] = CustomItemId;  //客户商品基础数据ID
                    data["customitemfrom"] = CustomItemFrom;  //来源类型 custom  unit品名
                    data["customitemname"] = CustomItemName;  //名称（座位名等）
                    data["customitemrefid"] = CustomItemRefId;  //关联表ID
                }
                // The add under a parent takes its copy source from "typeid1", while the plain add
                // below uses "copy" unless it is "0".
                data["copyid"] = PageParams.GetValue<string>("typeid1", "");
                Service.AddPtype(data, delegate (bool result2)
                {
                    if (result2)
                    {
                        // OnPtypeAdded runs before "category" is set, and it may replace
                        // PageParams with the value returned by RefreshGrid. Because of that
                        // order, the "NEW" marker lands on the refreshed parameters that DoOk
                        // sees.
                        OnPtypeAdded();
                        PageParams["category"] = "NEW";
                        Form.DoOk();
                    }
                    else
                    {
                        MessageBox.Show("保存商品失败！");
                    }
                    // The form closes after both success and failure, so a failed add leaves the
                    // message box as the only feedback.
                    Form.Close();
                });
            }
            else
            {
                if (PageParams.GetValue<string>("copy", "0") != "0")
                {
                    data["copyid"] = PageParams.GetValue<string>("copy", "");
                }
                Service.AddPtype(data, delegate (bool result2)
                {
                    if (result2)
                    {
                        OnPtypeAdded();
                        PageParams["category"] = "NEW";
                        Form.DoOk();
                    }
                    else
                    {
                        MessageBox.Show("保存商品失败！");
                    }
                    Form.Close();
                });
            }
        }

        /// <summary>
        /// After a create: the target grid is refreshed and callers learn that a record was added.
        /// </summary>
        private void OnPtypeAdded()
        {
            if (TargetForm != null)
                PageParams = Report.GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
            newAddSucceed = true;
        }

        #region 上传图片 doUpImg
        private void HandReplaceText()
        {
        }

        public void doUpImg(object sender, EventArgs e)
        {
            // Ten pictures is the limit: with ten already listed the upload page is not opened.
            UIUtils.CheckError(Form.imglist.DataSource.Count >= 10, "每个商品最多上传10张图片！");
            IHashObject dataField = Form.SaveData();
            IList dataSource = Form.imglist.DataSource;
            string ptypeid = dataField.GetValue<string>("typeid");

            PageAction action = ObjectFactory.Create<PageAction>(typeof(UpLoadPicAction));
            action.PageParams["style"] = "ptype";
            action.PageParams["ptypeid"] = ptypeid;
            action.PageParams["random"] = Form.edRandom.Value;
            // Only the first entry of the current picture list is passed to the upload page.
            action.PageParams["imagelist0"] = (IHashObject)dataSource[0];
            action.ExecuteModal(Form);
            // Focus moves back to the OK button after the modal upload page closes.
            Form.btnOk.Focus();
        }
        #endregion

        #region 删除图片 doDelImg

        public void doDelImg(object sender, EventArgs e)
        {
            // The selected item, the list and the goods id are captured before the confirm dialog,
            // so the delete acts on the selection made when the command was issued.
            IHashObject temp = (IHashObject)Form.imglist.SelectedItem;
            IList list = Form.imglist.DataSource;
            IHashObject data = Form.SaveData();
            string ptypeid = data.GetValue<string>("typeid");
            MessageBoxConfirm.ConfirmOk("是否要删除图片？", delegate ()
            {
                // Pictures marked "9999" exist only on the client, so they are removed from the
                // list without a server call. Any other picture is deleted on the server, and the
                // list is then reloaded.
                if (temp.GetValue<string>("picid") == "9999")
                {
                    list.Remove(temp);
                    Form.imglist.DataSource = list;
                }
                else
                {
                    Service.delImg(GetImgData(), delegate (bool result)
                    {
                        if (result)
                        {
                            updateImg(ptypeid);
                        }
                    });
                }

            });
        }

        public void updateImg(string ptypeid)
        {
            // The list is replaced wholesale from the server, so local-only "9999" entries are
            // dropped by a reload.
            IList list = Service.GetImgList(ptypeid);
            Form.imglist.DataSource = list;
        }

        /// <summary>
        /// A picture uploaded through UpLoadImage, as EtypeEditAction.upDateImage takes its photo: its
        /// file and success are kept for the save, and it joins the goods' pictures as one held
        /// only on the client (picid "9999", which doDelImg removes without the server).
        /// </summary>
        public void upDateImage(IHashObject obj)
        {
            string temFileName = obj.GetValue<string>("filename", string.Empty);
            this.PageParams["filename"] = temFileName;
            this.PageParams["isSuccess"] = obj.GetValue<bool>("isSuccess", false);
            // The existing pictures are copied into a new list and the control is rebound to it,
            // rather than the current list being changed in place.
            IList list = new ArrayList();
            if (Form.imglist.DataSource != null)
            {
                foreach (object item in Form.imglist.DataSource) list.Add(item);
            }
            IHashObject picture = new HashObject();
            picture["picid"] = "9999";
            picture["url"] = UpLoadImage.GetUpDateImageUrl(temFileName);
            list.Add(picture);
            Form.imglist.DataSource = list;
        }
        #endregion
        public void _fullNameExit(object sender, EventArgs e)
        {
            // Leaving the full-name field always overwrites the pinyin box, including any value
            // the user typed there.
            IHashObject data = Form.SaveData(true);
            Form.edPinyin.Text = StringUtils.GetPinyinCode((data["fullname"].ToString()));
            // The shortcut flag is cleared before the click so the OK action triggered here does
            // not fire it a second time.
            if (isShortcut)
            {
                isShortcut = false;
                Form.btnOk.DoClick();
            }
        }

        /// <summary>
        /// Prepares the unit selector before it opens. The unit grid is validated and snapshotted
        /// into moreUnitData, the search filter is decided, and only units in use are passed on to
        /// the selector page.
        /// </summary>
        public void doUnitSelect(object sender, EventArgs e)
        {
            CheckUnitData();


            Form.moreUnitData.Value = Form.grid.SaveData();

            SelectorEdit selector = (SelectorEdit)sender;
            string filter;

            // Typed text becomes the filter only when Enter was pressed after a change. An empty
            // typed filter returns early, leaving the selector page unset for this event.
            if (selector.IsEnterPressed && selector.IsTextChanged)
            {
                filter = selector.Text;
                //单位名称不能为空哟
                if (string.IsNullOrEmpty(filter))
                    return;
            }
            else
                filter = "";

            selector.SelectorPageParams["fzisVisible"] = 0;

            IList list = this.Form.moreUnitData.Value as IList;
            selector.SelectorPageParams["moreunitdata"] = new HashObjectList();
            if (list != null)
            {
                foreach (IHashObject hash in list)
                {
                    // Rows without "isuse" are skipped. "1" and "True" are both accepted, so the
                    // flag is matched whether it was stored as a number or as a boolean.
                    if (hash["isuse"] == null)
                        continue;
                    else if (hash["isuse"].ToString() == "1" || hash["isuse"].ToString() == "True")
                    {
                        ((HashObjectList)selector.SelectorPageParams["moreunitdata"]).Add(hash);
                    }
                }
            }
            selector.SelectorPageParams["filter"] = filter;
            selector.SelectorPageParams["isvisible"] = false;
            // The selector page name is taken from the control's Tag, so each selector control
            // carries its own target page.
            selector.SelectorPage = ((object)selector.Tag).ToString();
        }

        /// <summary>
        /// Same preparation as doUnitSelect but for the auxiliary unit, and only with multiple
        /// units on. The whole grid is passed unfiltered, together with the current auxiliary unit
        /// list.
        /// </summary>
        public void doAuxiliaryUnitSelect(object sender, EventArgs e)
        {
            if (!UserConfig.DoubleUnit) return;
            IHashObject temp = Form.grid.SelectedRowData;
            CheckUnitData();
            Form.moreUnitData.Value = Form.grid.SaveData();
            SelectorEdit selector = (SelectorEdit)sender;
            string filter;
            if (selector.IsEnterPressed && selector.IsTextChanged)
            {
                filter = selector.Text;
                //单位名称不能为空哟
                if (string.IsNullOrEmpty(filter))
                    return;
            }
            else
                filter = "";

            selector.SelectorPageParams["fzisVisible"] = 0;
            selector.SelectorPageParams["moreunitdata"] = Form.grid.SaveData();
            selector.SelectorPageParams["list"] = Form.AuxiliaryUnitData.Value;
            // A blank sale auxiliary unit text clears the list, so the selector opens without
            // preselected auxiliary units.
            if (Form.SaleAuxiliaryUnit.Text.Trim() == "")
            {
                selector.SelectorPageParams["list"] = null;
            }
            selector.SelectorPageParams["filter"] = filter;
            selector.SelectorPageParams["isvisible"] = false;
            selector.SelectorPage = ((object)selector.Tag).ToString();
        }
    }
}
