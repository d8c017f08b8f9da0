/*
 * Lets the user pick one or more VIP cards from a grid and collects the choices in resultObj for
 * the caller. Ticking a row's "ischeck" box triggers OnChange, which asks the service about the
 * card. A card that is stopped, reported lost, outside its valid period or no longer found is
 * unticked again with a message. DoOK collects all ticked rows. A double-click or Enter picks the
 * selected row alone and closes the dialog with OK.
 */
using CarpaServer.Other.VipCard.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Browser;
using CarpaClient.Other.VipCard;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using CarpaClient;
using SelneFen.Other.VipCard;

namespace CarpaClient.Other.VipCard
{
    public class VipQueryMultAction : Galbenia.Windows.Controls.PageAction<VipQueryMultForm, CarpaServer.Other.VipCard.Proxy.VipQueryMultServiceProxy>//requires reference to CarpaClient.CarpaClientScheme.dll
    {
        #region 构造方法

        public VipQueryMultAction(VipQueryMultForm form)
            : base(form)
        {
        }

        public VipQueryMultAction()
        {
        }
        #endregion

        #region 需要实现的方法

        protected override VipQueryMultForm CreateForm()
        {
            #region 代码区域
            return GamlReader.LoadForm<VipQueryMultForm>("Other/VipCard/VipQueryMult.gaml");//不能删除  
            #endregion
        }

        #endregion

        #region 代码区域

        public override void Initialize()
        {
            base.Initialize();
            this.Form.Grid.AllowExpression = false;
            
        }

        /// <summary>
        /// Read by the caller. Nothing here clears it, so it keeps growing across DoOK and row
        /// picks.
        /// </summary>
        public IHashObjectList resultObj = new HashObjectList();
        internal void DoOK(object sender, System.EventArgs e)
        {
           
            IList list = this.Form.Grid.SaveData();
            // If the grid returns no data, resultObj is left unchanged.
            if (list == null)
            {
                return;
            }
            IHashObject newObj;
            foreach (IHashObject obj in list)
            {
                // Only rows whose "ischeck" is true are collected.
                if (obj.GetValue<bool>("ischeck") == true)
                {
                    newObj = new HashObject();
                    newObj["cardid"] = obj.GetValue<string>("cardid", "");
                    newObj["cardno"] = obj.GetValue<string>("cardno", "");
                    newObj["holdername"] = obj.GetValue<string>("holdername", "");
                    newObj["cardtypename"] = obj.GetValue<string>("cardtypename", "").Trim();
                    newObj["holdertel"] = obj.GetValue<string>("holdertel", "");
                    resultObj.Add(obj);
                }
            }
        }
        internal void DoCancle(object sender, EventArgs e)
        {
            this.Form.DoCancel();
        }
        internal void DoRowDoubleClickGrid(object sender, EventArgs e)
        {
            // Does nothing when no row is selected.
            IHashObject obj = this.Form.Grid.SelectedRowData;
            if (obj == null)
            {
                return;
            }
            IHashObject newObj = new HashObject();
            newObj["cardid"] = obj.GetValue<string>("cardid", "");
            newObj["cardno"] = obj.GetValue<string>("cardno", "");
            newObj["holdername"] = obj.GetValue<string>("holdername", "");
            newObj["cardtypename"] = obj.GetValue<string>("cardtypename", "").Trim();
            newObj["holdertel"] = obj.GetValue<string>("holdertel", "");
            resultObj.Add(newObj);
            this.Form.DoOk();
        }
        internal void OnRowEnterPress(object sender, EventArgs e)
        {
            // Enter picks a row only while nothing has been collected yet, so repeated Enter
            // presses add nothing more.
            if (resultObj == null || resultObj.Count <= 0)
            {
                DoRowDoubleClickGrid(sender, e);
            }
        }
        internal void OnChange(object sender, ColumnChangeEventArgs e)
        {
            // A change with no previous value is ignored, and unticking (Value false) needs no
            // check.
            if (e.OldValue == null)
            {
                return;
            }
            if ((bool)e.Value == false)
            {
                return;
            }
            IHashObject curObj = this.Form.Grid.SelectedRowData;
            IHashObject paramObj = new HashObject();
            paramObj["szcard"] = curObj.GetValue<string>("cardno", "");
            paramObj["szname"] = curObj.GetValue<string>("holdername", string.Empty);
            // Limits the lookup to cards whose CardState is 0.
            paramObj["wheresql"] = " and VC.CardState= 0 ";
            VipQueryCondServiceProxy proxy = new VipQueryCondServiceProxy();
            IHashObject obj = proxy.GetVipInfo(paramObj);
            int RecordCount = 0;
            RecordCount = obj.GetValue<int>("rowcount");
            // With one match, the row stays ticked unless the card state is 1 or 2 or
            // validdateflag is 1. In those cases it is unticked and a message is raised.
            if (RecordCount == 1)//说明返回的记录是正确的
            {
                if (obj != null)
                {
                    if (obj.GetValue<int>("cardstate") == 1 || obj.GetValue<int>("cardstate") == 2)
                    {
                        curObj["ischeck"] = 0;
                        this.Form.Grid.ModifySelectedRowData(curObj);
                        UIUtils.CheckError(true, "该卡已经停用或挂失");
                    }
                    if (obj.GetValue<int>("validdateflag") == 1)
                    {
                        curObj["ischeck"] = 0;
                        this.Form.Grid.ModifySelectedRowData(curObj);
                        UIUtils.CheckError(true, "该卡不在有效期内！");
                    }
                }
                return;
            }
            // Any count other than 1 unticks the row. The deleted-card message is raised only when
            // the count is 0.
            curObj["ischeck"] = 0;
            this.Form.Grid.ModifySelectedRowData(curObj);

            UIUtils.CheckError(RecordCount == 0, "该卡可能已经被删除！");
        }
        internal void DoLoaded(object sender, EventArgs e)
        {
            IList ds = this.Form.Grid.DataSource;
            // Sets the grid's default row count to the number of rows in its data source.
            this.Form.Grid.DefaultRowCount = ds.Count;
        }

        #endregion
    }
}
