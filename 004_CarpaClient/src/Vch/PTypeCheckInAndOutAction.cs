/*
 * Drives a pick-check screen that matches scanned barcodes or unique codes against the planned
 * goods rows in the left grid, and records each scan in the right grid. Initialize reads settings
 * and the unique codes already entered from ServerContext. Each scan then runs OnEntryCode →
 * AfterEntryCode → a server lookup → DoFindLeftData, which updates the matching left row and hands
 * a per-scan record to DoChangeRightData. Unique codes are tracked in two shared pieces of state:
 * _listUnique (code → row) and _uniqueQty (count per product/colour/size key). Scans add to both,
 * and deletions take from them. A negative quantity, chosen through the check type list, undoes
 * earlier scans. doSave compares picked with planned quantities and sends the left rows and the
 * unique code list to the service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.vch.Proxy;
using CarpaClient.Selector;


namespace CarpaClient.vch
{
    public class PTypeCheckInAndOutAction : PageAction<PTypeCheckInAndOutForm, PTypeCheckInAndOutServiceProxy>
    {
        /// <summary>
        /// Stays -1 until a save is requested. CheckData sets 1 when every row matches its plan,
        /// and 0 when the user saves despite differences.
        /// </summary>
        private int _ReturnValue = -1;//返回值
        private bool _UseUnique = false;	//是否使用唯一码管理
        /// <summary>
        /// Each entry is a HashObject keyed by one unique code, whose value is the left grid row it
        /// was counted against. It is used to refuse a repeated scan and is sent along on save.
        /// </summary>
        IList _listUnique = new HashObjectList();		//累计唯一码数量
        /// <summary>
        /// Maps the key ptypeid+colorid+sizeid, joined as text, to how many unique codes were
        /// counted for that product; e.g. ptype "0001", colour 3, size 12 gives key "0001312".
        /// </summary>
        protected IHashObject _uniqueQty = new HashObject();// 获取唯一码商品数量的对象
        /// <summary>
        /// Filled once without duplicates by GetCurUniqueCodeList; codes found here skip the
        /// server's already-out check in DoFindLeftData.
        /// </summary>
        private IList<string> _curUniqueList = null;//当前捡货单已出库的唯一码列表
        /// <summary>
        /// DoFindLeftData uses this to accept only unique-code scans for these products and only
        /// barcode scans for all others.
        /// </summary>
        private IList<string> _curPtypeList = null;//当前捡货单中以唯一码管理方式做的所有商品列表
        /// <summary>
        /// Extra barcode types; each one adds a left grid column named barcode{bartypeid}, through
        /// which a scan can also match a row.
        /// </summary>
        IList multiBarList = null;

        public PTypeCheckInAndOutAction(PTypeCheckInAndOutForm form)
            : base(form)
        {
        }

        public PTypeCheckInAndOutAction() { }


        /// <summary>
        /// The page parameters, passed to the service unchanged on save.
        /// </summary>
        HashObject _FormData;

        public int ReturnValue
        {
            get
            {
                return _ReturnValue;
            }
        }

        #region 界面流程


        protected override PTypeCheckInAndOutForm CreateForm()
        {
            return GamlReader.LoadForm<PTypeCheckInAndOutForm>("vch/PTypeCheckInAndOut.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            _FormData = (HashObject)Form.PageParams;
            //校验时使用的商品对象=_FormData
            _UseUnique = (bool)ServerContext["uniquesetting"]; //是否使用“唯一码”管理
            IList lstUniq = (IList)ServerContext["UniqeList"];	//捡货单已经录入的唯一码情况
            // Runs before any scan so both lists are non-null, even if empty, when DoFindLeftData
            // calls Contains on them.
            GetCurUniqueCodeList();
            InitUnique(lstUniq);
            // A scan counts as a unique-code scan only when this box is ticked and unique-code
            // management is on, since AfterEntryCode checks both.
            Form.CbUnique.IsVisible = _UseUnique;
            // Characters the entry box filters out of scanned text.
            Form.EntryCode.FilterChars = "'\"~$%^&<>?|`×[]§";
            Form.EntryCode.Focus(true);//选中条码输入框
            // Quantity decimals follow the application's quantity precision.
            Form.EntryCodeQty.DecimalScale = AppUtils.Pub_Qty;

            #region 取多条码设置
            DataGridColumnCollection columns = Form.gridLeft.Columns;
            multiBarList = ServerContext["MultiBarInfo"] as IList;
            // Extra columns go in from position 1 onward in multiBarList order; e.g. two barcode
            // types become columns 1 and 2, shifting the later columns right.
            int colIndex = 1;
            foreach (IHashObject hs in multiBarList)
            {
                TextColumn coumSup = new TextColumn();
                coumSup.Caption = hs.GetValue<string>("displaybarname", "");
                // DoFindLeftData looks rows up by this same field name pattern; a missing
                // bartypeid gives "barcode1".
                coumSup.DataField = string.Format("barcode{0}", hs.GetValue<string>("bartypeid", "1"));
                coumSup.IsReadOnly = true;
                columns.Insert(colIndex, coumSup);
                colIndex++;
            }
            #endregion
        }
        #endregion

        #region 非单据明细列表右键删除无效设置，为性能考虑，不采用注册delete事件，改为转换为按钮处理
        internal void OnSelectedRowDeleting(object sender, CancelEventArgs e)
        {
            // Cancelling here keeps rows of the check lists from being removed by the context-menu
            // delete.
            e.Cancel = true;
        }
        #endregion
        #region 唯一码的选择
        internal void OnCbUnique(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if (cb != null)
            {
                // A unique code stands for exactly one item, so the quantity is reset to 1 and
                // locked while the box is ticked.
                Form.EntryCode.Label = cb.IsChecked ? "唯一码" : "条码";//修改选中条码/唯一码标题
                Form.EntryCodeQty.Value = 1;
                Form.EntryCodeQty.IsReadOnly = cb.IsChecked;
            }
        }
        #endregion
        #region 对输入条码或唯一码提取数据库中的数据
        /// <summary>
        /// 对输入条码或唯一码提取数据库中的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnEntryCode(object sender, EventArgs e)
        {
            // The pick permission is checked before anything is read from the form.
            UIUtils.CheckError(!((bool)ServerContext["HasJHPower"]), "您没有捡货权限，不能进行捡货操作!");//捡货权限判断
            if (UIUtils.CheckAlert(String.IsNullOrEmpty(Form.EntryCodeQty.Text.Trim()), "请录入数量！"))
            {
                return;
            }
            decimal num = decimal.Parse(Form.EntryCodeQty.Text.Trim());
            // Any check type other than the first turns the quantity negative, which later code
            // treats as removing earlier scans; e.g. 2 becomes -2.
            num = Form.rblCheckType.SelectedIndex > 0 ? 0 - num : num;
            string entryCode = AppUtils.ConvertToDBCCase(Form.EntryCode.Text.Trim());
            // The box is cleared and refocused before the lookup so the next scan can follow
            // straight away.
            Form.EntryCode.Text = "";
            Form.EntryCode.Focus(true);
            AfterEntryCode(entryCode, num, Form.CbUnique.IsChecked);
        }

        /// <summary>
        /// 关闭窗体时确认是否取消校验
        /// </summary>
        internal void onFormClose(object sender, CancelEventArgs e)
        {
            // Closing is always cancelled first; the form closes only when the user picks the
            // first button.
            e.Cancel = true;
            MessageBox.Ask("是否确认取消本次校验操作？", new string[] { "  是  ", "  否  " }, result =>
            {
                if (result == 0)//用户选择"是"
                {
                    Form.Close();
                }
            });
        }

        /// <summary>
        /// 对输入的条码或唯一码进行处理.
        /// </summary>
        /// <param name="entryCode">条码或唯一码</param>
        /// <param name="isUnique">是否是唯一码</param>
        /// <param name="num">输入的数量</param>
        private void AfterEntryCode(string entryCode, decimal num, bool isUnique)
        {
            if (string.IsNullOrEmpty(entryCode)) return;

            // The duplicate rules below apply only to unique-code scans with management switched
            // on.
            if (isUnique && _UseUnique)
            {
                bool bHasUnique = VchUtils_Data.CheckContainsHashObjectKey(_listUnique, entryCode);
                // For a deletion, a known code is dropped from _listUnique here, before the
                // product lookup; an unknown code is refused.
                if (num < 0)
                {
                    if (bHasUnique)
                    {
                        VchUtils_Data.RemoveContainsHashObject(_listUnique, entryCode);
                    }
                    else
                    {
                        if (UIUtils.CheckAlert(true, "唯一码不存在，不能删除!"))
                        {
                            // Stop before Play restarts the sound even if it is still playing.
                            Form.ErrorSound.Stop();
                            Form.ErrorSound.Play();
                            return;
                        }
                    }
                }
                else if (UIUtils.CheckAlert(bHasUnique, "此商品已捡过，不能重复再捡!"))
                {
                    Form.ErrorSound.Stop();
                    Form.ErrorSound.Play();
                    return;
                }
            }

            HashObject curParams = new HashObject();
            curParams["isUnique"] = isUnique;
            curParams["entrycode"] = entryCode;
            curParams["selecttype"] = 1;
            curParams["IsSelectMore"] = false;
            curParams["bDisplayStop"] = true;
            VchSelectPtypeFromCodeAction action = new VchSelectPtypeFromCodeAction();
            IHashObject queryResult = action.Service.GetTypeFromEntryCode(curParams);
            // returndatacount picks the path. 0 shows message 4 for a unique code or 3 for a
            // barcode. 1 goes straight to DoFindLeftData. More than 1 opens the selector with
            // selecttype 0, and the first chosen row is used once the selector reports Ok.
            if (queryResult.GetValue<int>("returndatacount") == 0)
            {
                PTypeCheckInAndOutErrorMessageInfo.ErrorMessage(isUnique ? 4 : 3, Form.ErrorSound);
            }
            if (queryResult.GetValue<int>("returndatacount") == 1)
            {
                DoFindLeftData(queryResult.GetValue<IList>("returndata")[0] as IHashObject, num, isUnique, entryCode);
            }
            if (queryResult.GetValue<int>("returndatacount") > 1)
            {
                curParams["selecttype"] = 0;
                action.PageParams = curParams;
                action.ExecuteModal();
                action.Form.Ok += (sender1, e1) =>
                {
                    DoFindLeftData(action._lstReturn[0], num, isUnique, entryCode);
                };
            }
        }
        /// <summary>
        /// 左边的Grid中的处理。
        /// </summary>
        /// <param name="queryResult"></param>
        /// <param name="num"></param>
        /// <param name="isUnique"></param>
        /// <param name="entryCode"></param>
        private void DoFindLeftData(IHashObject queryResult, decimal num, bool isUnique, string entryCode)
        {
            // A null lookup result changes nothing.
            if (queryResult == null) return;
            // Keeps the code as scanned, because entryCode is replaced by the product's full
            // barcode further down.
            string tempCode = entryCode;
            //------------------------------------------
            //得到录入条码或者唯一码对应的ptypeID与colorid和sizeid
            string ptypeID = queryResult.GetValue<string>("typeid");
            int colorId = queryResult.GetValue<int>("colorid");
            int sizeId = queryResult.GetValue<int>("sizeid");

            //处理非唯一码商品情况下，校验使用的商品后台设置为唯一码管理
            if (!isUnique && _curPtypeList.Contains(ptypeID))
            {
                UIUtils.CheckAlert(true, string.Format("商品『{0}』是以唯一码方式做单，此时只能以唯一码方式校验！", queryResult.GetValue<string>("fullname")));
            }
            //处理唯一码商品情况下，校验使用的商品后台设置为唯一码管理
            else if (isUnique && !_curPtypeList.Contains(ptypeID))
            {
                UIUtils.CheckAlert(true, string.Format("商品『{0}』不是以唯一码方式做单，此时不能以唯一码方式校验！", queryResult.GetValue<string>("fullname")));
            }
            else
            {
                //检查当前扫描的是否为唯一码销售还是非唯一码销售 2011/8/11
                if (Convert.ToBoolean(ServerContext["UseUniqueManage"]) && isUnique == true && (num > 0))
                {
                    // Only positive unique scans with UseUniqueManage on reach this server check,
                    // and codes already belonging to this document skip it.
                    if (!_curUniqueList.Contains(entryCode))
                    {
                        //检查唯一码对应的商品是否已销售，唯一码是否已经销售
                        Service.CheckUniqueHasOut(entryCode, (IHashObject)ServerContext["DlyNdxObj"], queryResult);
                    }
                }
                //解决调入方校验时唯一码能扫描成功但是提示系统中未找到当前条码问题
                entryCode = queryResult.GetValue<string>("fullbarcode");
                //处理LeftGrid中输入点击“确定”按钮后发生的操作--由左边的Grid来处理，不与右边的Grid窗口进行操作。
                int returnMessageType = 0;

                //遍历Grid中的数据，看是否有该条码.					
                IList gridData = Form.gridLeft.SaveData();
                // An empty left grid ends here with no message.
                if (gridData.Count == 0)
                    return;

                for (int i = 0; i < gridData.Count; i++)
                {
                    IHashObject gridRow = gridData[i] as IHashObject;
                    if (gridRow == null)
                        continue;

                    string rowTypeID = gridRow.GetValue<string>("ptypeid");
                    int gridColorID = gridRow.GetValue<int>("colorid");
                    int gridSizeID = gridRow.GetValue<int>("sizeid");

                    //找到了该条码对应的行.
                    if (ptypeID == rowTypeID && colorId == gridColorID && sizeId == gridSizeID)
                    {
                        string gridCode = gridRow.GetValue<string>("barcode");
                        //多条码取值
                        if (!entryCode.ToLower().Equals(gridCode.ToLower()))
                        {
                            bool isMoreBar = false;
                            foreach (IHashObject sob in multiBarList) //multiBarList 形如[ {"barcode2":"3578","barcode1":null,"bartypeid":"2","displayname":"国标码"} ]
                            {
                                // gridCode keeps the value of the last column tried, and that
                                // value is what the alert below shows.
                                gridCode = gridRow.GetValue<string>(string.Format("barcode{0}", sob.GetValue<string>("bartypeid"), "")) ?? "";
                                if (entryCode.ToLower().Equals(gridCode.ToLower()))
                                {
                                    isMoreBar = true;
                                }
                            }
                            if (!isMoreBar)
                            {
                                continue;
                            }
                        }

                        decimal rowNeedInputCount = gridRow.GetValue<decimal>("qty");
                        decimal rowInputedCount = gridRow.GetValue<decimal>("checknum");

                        //正输入.
                        if (rowInputedCount >= 0)
                        {
                            // Example: checknum 3 with num -2 gives 1 and the row is updated; with
                            // num -5 it gives -2, so message 2 is shown and nothing changes.
                            rowInputedCount += num;

                            //不应小于0.
                            if (rowInputedCount < 0)
                            {
                                returnMessageType = 2;
                                break;
                            }
                            else
                            {
                                #region 唯一码处理
                                if (string.IsNullOrEmpty(ptypeID))
                                {
                                    ptypeID = queryResult.GetValue<string>("typeid");
                                }
                                string uniqueKey = ptypeID + colorId.ToString() + sizeId.ToString();//获取商品的唯一码键
                                // A barcode scan may not bring a row below the number of unique
                                // codes counted for it; e.g. with 3 codes counted, a count going
                                // to 2 is refused. Deleting a unique code lowers that count by
                                // one.
                                if (_uniqueQty.ContainsKey(uniqueKey))
                                {
                                    int iUniqueQty = (int)_uniqueQty[uniqueKey];
                                    if (rowInputedCount < iUniqueQty && !isUnique)
                                    {
                                        returnMessageType = -1;
                                        UIUtils.CheckAlert(true, gridCode + "商品的数量不应小于已扫描过的唯一码数量，请选择\"删除\"项再录入唯一码，来删除不需要的唯一码商品！");
                                        break;
                                    }
                                    else if (num < 0 && isUnique == true)//删除
                                    {
                                        if (_uniqueQty.ContainsKey(uniqueKey))
                                        {
                                            _uniqueQty[uniqueKey] = (int)_uniqueQty[uniqueKey] - 1;//然后减去1做为数量
                                        }
                                    }
                                }
                                #endregion

                                gridRow["checknum"] = rowInputedCount;
                                // diffnum is planned minus picked, so 0 means the row meets its
                                // plan; CheckData relies on this.
                                gridRow["diffnum"] = rowNeedInputCount - rowInputedCount;

                                Form.gridLeft.ModifyRowData(i, gridRow);

                                // Only a positive unique scan registers the code against the row
                                // and raises its count in _uniqueQty.
                                if (isUnique == true && num > 0)
                                {
                                    HashObject lstItem = new HashObject();
                                    lstItem.Add(tempCode, gridRow);//merge进_listUnique
                                    _listUnique.Add(lstItem);
                                    AddUniqueQty(gridRow);//增加唯一码
                                }

                                returnMessageType = -1;

                                // A copy of the updated row becomes a single scan record for the
                                // right grid. Its checknum is this scan's change, not the row
                                // total.
                                IHashObject data = VchUtils_Data.CopyHashObject(null, gridRow, false);
                                // Both paths leave checknum equal to num, because a row total
                                // equal to num needs no change.
                                if (rowInputedCount != num)
                                {
                                    data["checknum"] = num;
                                }
                                // An ordinary barcode scan keeps its barcode. A unique code or
                                // extra barcode records the scanned text instead, and a unique
                                // code always counts as exactly 1 or -1.
                                if (entryCode.ToLower() == tempCode.ToLower())
                                {
                                    data["barcode"] = entryCode;
                                }
                                else
                                {
                                    data["barcode"] = tempCode;
                                    if (isUnique)
                                        data["checknum"] = (num < 0 ? -1 : 1);
                                    else
                                        data["checknum"] = num;
                                }
                                data["barcode"] = tempCode.ToLower() == entryCode.ToLower() ? entryCode : tempCode;
                                // entrybarcode always keeps the text as scanned.
                                data["entrybarcode"] = tempCode;
                                DoChangeRightData(data);
                            }
                        }
                        else
                            returnMessageType = 1;
                        break;
                    }
                }
                // Code -1 shows nothing.
                PTypeCheckInAndOutErrorMessageInfo.ErrorMessage(returnMessageType, Form.ErrorSound);
            }
        }

        /// <summary>
        /// 右边的Grid中的处理。
        /// </summary>
        /// <param name="resultData"></param>
        private void DoChangeRightData(IHashObject resultData)
        {
            //遍历右边的Grid中的数据，看是否有该条码.					
            IList gridData = Form.gridRight.SaveData();

            // Right grid rows are per-code scan records. A positive change with no matching record
            // becomes a new top row, and a negative change with no record or fallback row is
            // dropped.
            if (gridData.Count > 0)
            {
                // These remember a fallback row: same product, colour and size, but another
                // barcode that is not a registered unique code. The last such row seen wins.
                bool hasPositiveOrder = false;
                int positiveOrderIndex = -1;    //表示相同商品中负值数量记录所在Grid中的位置

                bool bModified = false;
                for (int i = 0; i < gridData.Count; i++)
                {
                    IHashObject gridRow = gridData[i] as IHashObject;
                    if (gridRow == null)
                        continue;

                    string Code = resultData.GetValue<string>("barcode");
                    string gridCode = gridRow.GetValue<string>("barcode");

                    string ptypeID = resultData.GetValue<string>("ptypeid");
                    string gridPtypeID = gridRow.GetValue<string>("ptypeid");

                    int colorId = resultData.GetValue<int>("colorid");
                    int gridColorID = gridRow.GetValue<int>("colorid");

                    int sizeId = resultData.GetValue<int>("sizeid");
                    int gridSizeID = gridRow.GetValue<int>("sizeid");

                    decimal rowInputedCount = resultData.GetValue<decimal>("checknum");
                    decimal changeNewValue = gridRow.GetValue<decimal>("checknum") + rowInputedCount;
                    //找到了该条码对应的行.						
                    if (Code.ToLower() == gridCode.ToLower() && ptypeID == gridPtypeID &&
                        colorId == gridColorID && sizeId == gridSizeID)//此处把gridcode改成code，代表只允许删除唯一码
                    {
                        // Example: a record of 2 with a change of -3 gives -1. The row is deleted,
                        // and the remaining 1 is taken from other rows of the same product.
                        if (changeNewValue <= 0)
                        {
                            Form.gridRight.DeleteRow(i);

                            //因为前面左边的grid删除了一行负数，右边删除的也应该是一行
                            if (changeNewValue < 0)
                                DeleteRightGridMutiBarData(System.Math.Abs(changeNewValue), string.Format("{0}{1}{2}", ptypeID, colorId, sizeId));
                        }
                        else
                        {
                            gridRow["checknum"] = changeNewValue;
                            Form.gridRight.ModifyRowData(i, gridRow);
                        }
                        bModified = true;
                        // Stopping after the match keeps the snapshot indexes valid, because at
                        // most one row is deleted inside the loop.
                        break;
                    }
                    else
                    {
                        if (rowInputedCount < 0)
                        {
                            if (Code.ToLower() != gridCode.ToLower() && ptypeID == gridPtypeID &&
                                colorId == gridColorID && sizeId == gridSizeID &&
                                !VchUtils_Data.CheckContainsHashObjectKey(_listUnique, gridCode))
                            {
                                hasPositiveOrder = true;
                                positiveOrderIndex = i;
                            }
                        }
                    }
                }

                if (bModified == false)
                {
                    if (resultData.GetValue<decimal>("checknum") > 0)
                    {
                        AddNewRightData(resultData);
                    }
                }

                //解决同一个条码扫描6个，退货1个，唯一码能扫描通过--造成系统数据错误
                //解决的办法：如果在相同的条码中且剩余数量大于0，则向负值后面插入一条数量(输入数量)为正值记录
                if (bModified == false && hasPositiveOrder != false && resultData.GetValue<float>("checknum") < 0)
                {
                    IHashObject gridRow = gridData[positiveOrderIndex] as IHashObject;
                    if (gridRow == null)
                        return;

                    decimal rowInputedCount = resultData.GetValue<decimal>("checknum");
                    decimal changeNewValue = gridRow.GetValue<decimal>("checknum") + rowInputedCount;
                    if (changeNewValue <= 0)
                    {
                        Form.gridRight.DeleteRow(positiveOrderIndex);

                        //因为前面左边的grid删除了一行负数，右边删除的也应该是一行
                        if (changeNewValue < 0)
                            DeleteRightGridMutiBarData(System.Math.Abs(changeNewValue), string.Format("{0}{1}{2}", resultData.GetValue<string>("ptypeid"), resultData.GetValue<int>("colorid"), resultData.GetValue<int>("sizeid")));
                    }
                    else
                    {
                        gridRow["checknum"] = changeNewValue;
                        Form.gridRight.ModifyRowData(positiveOrderIndex, gridRow);
                    }
                }
            }
            else
            {
                if (resultData.GetValue<decimal>("checknum") > 0)
                {
                    AddNewRightData(resultData);
                }
            }
        }

        /***
         * 采了多条码后，正负操作带来的右边相同胆码商品行删除问题
         * */
        private void DeleteRightGridMutiBarData(decimal moreQty, string mutiCode)
        {
            // Takes moreQty off right grid rows whose product+colour+size key equals mutiCode, in
            // grid order. Rows that fit within the remainder are deleted, and the first that
            // doesn't is reduced. Example: moreQty 3 with rows of 2 and 5 deletes the first,
            // leaving 1, then sets the second to 4 and stops.
            IList gridData = Form.gridRight.SaveData();
            // Rows are deleted from the grid while the index keeps running over the earlier
            // snapshot, so deleted rows are counted to keep each index in line with the grid rows.
            int deletedRows = 0;
            for (int i = 0; i < gridData.Count; i++)
            {
                IHashObject gridRow = gridData[i] as IHashObject;
                // The key is built the same way as the caller's, with a missing ptypeid read as
                // empty.
                string cm = string.Format("{0}{1}{2}", gridRow.GetValue<string>("ptypeid", ""), gridRow.GetValue<int>("colorid"), gridRow.GetValue<int>("sizeid"));
                if (mutiCode.Equals(cm))
                {
                    decimal inputMore = gridRow.GetValue<decimal>("checknum");
                    moreQty = moreQty - inputMore;
                    if (moreQty >= 0)
                    {
                        Form.gridRight.DeleteRow(i - deletedRows);
                        deletedRows++;
                    }
                    else
                    {
                        gridRow["checknum"] = System.Math.Abs(moreQty);
                        Form.gridRight.ModifyRowData(i - deletedRows, gridRow);
                    }
                    if (moreQty <= 0)
                        break;
                }
                else
                {
                    continue;
                }
            }
        }

        private void AddNewRightData(IHashObject resultData)
        {
            IHashObject newRow = new HashObject();
            newRow["ptypeid"] = resultData.GetValue<string>("ptypeid");
            newRow["barcode"] = resultData.GetValue<string>("barcode");
            newRow["checknum"] = resultData.GetValue<decimal>("checknum");
            newRow["sizeid"] = resultData.GetValue<int>("sizeid");
            newRow["colorid"] = resultData.GetValue<int>("colorid");
            // New records go in at the top, so the latest scan shows first.
            Form.gridRight.InsertRowData(0, newRow);
        }

        private void AddUniqueQty(IHashObject lstResult)
        {
            // Reads typeid first, falling back to ptypeid, because it is called with left grid
            // rows and with entries from UniqeList.
            string ptypeID = lstResult.GetValue<string>("typeid");
            if (String.IsNullOrEmpty(ptypeID))
            {
                ptypeID = lstResult.GetValue<string>("ptypeid");
            }
            // Colour and size are read as text, which gives the same key DoFindLeftData builds
            // from their int values.
            string colorId = lstResult.GetValue<string>("colorid");
            string sizeId = lstResult.GetValue<string>("sizeid");
            string uniqueKey = ptypeID + colorId + sizeId;//获取商品的唯一码键
            if (_uniqueQty.ContainsKey(uniqueKey))
            {
                _uniqueQty[uniqueKey] = (int)_uniqueQty[uniqueKey] + 1;//然后加上1做为数量
            }
            else
            {
                _uniqueQty[uniqueKey] = 1;//然后默认加上1做为初始数量
            }
        }

        /// <summary>
        /// 当前捡货单已经录入的唯一码情况
        /// </summary>
        /// <param name="uniqelist"></param>
        private void InitUnique(IList uniqelist)
        {
            // A null list leaves both unique-code stores empty.
            if (uniqelist == null) return;
            foreach (IHashObject hsUnique in uniqelist)
            {
                //累加唯一码数量
                _listUnique.Add(hsUnique);
                // One entry may hold several codes; each is counted once under its row's product
                // key.
                foreach (KeyValuePair<string, object> item in hsUnique)
                {
                    AddUniqueQty(item.Value as IHashObject);
                }
            }
        }
        #endregion
        /// <summary>
        /// 获取当前捡货单的唯一码情况
        /// </summary>
        private void GetCurUniqueCodeList()
        {
            // Both lists are created even when CurUniqueList is absent, so later Contains calls
            // never meet null.
            if (_curUniqueList == null) _curUniqueList = new List<string>();
            if (_curPtypeList == null) _curPtypeList = new List<string>();
            if (!ServerContext.VariableExists("CurUniqueList")) return;
            IList curUnique = ServerContext["CurUniqueList"] as IList;
            foreach (IHashObject orderUnique in curUnique)
            {
                if (!_curUniqueList.Contains(orderUnique.GetValue<string>("uniquecode")))
                {
                    _curUniqueList.Add(orderUnique.GetValue<string>("uniquecode")); ;
                }
                if (!_curPtypeList.Contains(orderUnique.GetValue<string>("ptypeid")))
                {//_curPtypeList中都是存储校验单商品是以唯一码管理方式做单的商品
                    _curPtypeList.Add(orderUnique.GetValue<string>("ptypeid")); ;
                }
            }
        }


        #region 完成时的点击事件
        internal void doSave(object sender, EventArgs e)
        {
            // NoInputChecknum is true when no left row has checknum above zero, including an empty
            // grid; the user is then asked whether to cancel instead of saving.
            if (NoInputChecknum())
            {
                string content = "您未进行捡货操作或捡货数量全为0，是否取消本次校验操作？";
                MessageBox.Ask(content, new string[] { "  是  ", "  否  " }, result =>
                {
                    if (result == 0)//用户选择"是"
                    {
                        Form.Close();
                    }
                });                
            }
            else
            {
                CheckData();
            }

        }

        private bool NoInputChecknum()
        {
            IList datalist = Form.gridLeft.SaveData();
            bool result = true;
            foreach (IHashObject item in datalist)
            {
                double checknum = item.GetValue<double>("checknum");
                if (checknum > 0)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        private void CheckData()
        {
            IList datalist = Form.gridLeft.SaveData();

            if (datalist.Count >= 0)
            {
                bool fIsSame = true;
                bool hasError = false;
                string ptypeName = string.Empty;
                for (int i = 0; i < datalist.Count; i++)
                {
                    HashObject gridRow = datalist[i] as HashObject;
                    if (gridRow == null)
                        continue;
                    ptypeName = gridRow.GetValue<string>("ptypename");
                    //根据商品ID得到该商品的计划输入数与已输入数的差异.
                    if (gridRow.GetValue<decimal>("diffnum") != 0)
                    {
                        UIUtils.CheckError(base.PageParams.GetValue<int>("VchType") == 232, "加盟商配货验收单计划数量与实捡数量必须一致!");
                        UIUtils.CheckError(base.PageParams.GetValue<int>("VchType") == 224, "加盟商退货验收单计划数量与实捡数量必须一致!");
                        if (gridRow.GetValue<decimal>("checknum") != 0)
                        {
                            int isCheck = Service.CheckData(gridRow.GetValue<decimal>("diffnum"), base.PageParams);

                            UIUtils.CheckError(isCheck == 2, string.Format("商品【{0}】实捡数量小于计划数量，不允许保存!",ptypeName));
                            UIUtils.CheckError(isCheck == 1, string.Format("商品【{0}】实捡数量大于计划数量，不允许保存!",ptypeName));
                        }
                        if (hasError == false && fIsSame == true)
                            hasError = true;
                        fIsSame = false;
                    }
                }



                // When all rows match, the data is saved with ReturnValue 1. Otherwise the user is
                // asked: the first button leaves the form open for adjusting, and the second saves
                // anyway with ReturnValue 0.
                if (fIsSame == true)
                {
                    SaveData(datalist);
                    _ReturnValue = 1;
                }
                else
                {
                    // ptypeName holds the name read from the last row of the loop.
                    string content = ptypeName + "商品捡货数量和计划数量不一致，是否进行数量调整？";
                    MessageBox.Ask(content, new string[] { "  是  ", "  否  " }, result =>
                    {
                        if (result != 0)//用户选择"否"
                        {
                            SaveData(datalist);
                            _ReturnValue = 0;
                        }
                    });
                }
            }
        }
        #endregion

        #region 保存数据

        private void SaveData(IList resultData)
        {
            // Sends the left rows, the page data and _listUnique. On success the form closes
            // through DoOk; on failure an error box is shown.
            Service.SaveData(resultData, (IHashObject)_FormData, _listUnique, result =>
            {
                if (result)
                {
                    Form.DoOk();
                }
                else
                {
                    MessageBox.Show("系统错误，保存失败！");
                }
            });
        }
        #endregion
    }
}
