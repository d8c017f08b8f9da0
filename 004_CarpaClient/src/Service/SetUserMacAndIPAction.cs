/*
 * Binds operators to the MAC addresses and hard-disk numbers they may log in from. A master grid
 * lists operators, and grid1 lists the detail rows for the selected operator. hashDetails, keyed
 * by etypeid, is the client-side store for every operator's detail rows. Initialize fills it once
 * from the server. Before the selection moves away from an operator, grid1's rows are written back
 * into it, and after a selection change grid1 shows the cached list. On confirm, the cache is
 * flattened into one list stamped with operator fields, validated, and saved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;

namespace CarpaClient.Service
{
	/// <summary>
	/// 设置操作员MAC及IP地址Action
	/// </summary>
	public class SetUserMacAndIPAction : PageAction<SetUserMacAndIPForm, CarpaServer.Service.Proxy.SetUserMacAndIPServiceProxy>
	{
		#region Override Method
		public override void Initialize()
		{
			base.Initialize();
			// Loads every operator's details once, so later selection changes read only the cache
			// and never query the server.
			GetAllDeatil();
		}
		#endregion

		#region 事件

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            // The current operator's grid1 edits reach the cache only on a selection change, so
            // they are stored here first or they would be left out of the save.
            AddTempData();

            IList saveMainData =MadeSaveDate();
            Service.SaveData(saveMainData, Succeed);
        }

        /// <summary>
        /// After the user closes the message, only the master grid is refreshed. hashDetails keeps
        /// the client-side lists.
        /// </summary>
        void Succeed(int r)
        {
            Galbenia.Windows.Common.MessageBox.Show("数据保存成功！", () =>
            {
                Form.grid.Pager.Refresh();              
            });
        }
        /// <summary>
        /// 构建保存数据
        /// </summary>
        /// <returns></returns>
        private IList MadeSaveDate()
        {
            IList mainData = Form.grid.SaveData();
            IList GridSaveData = new HashObjectList();

            for (int i = 0; i < mainData.Count; i++)
            {
                IHashObject rowdata = (IHashObject)mainData[i];
                // bMAC is true when an operator that must validate login has no cached detail
                // rows. That condition goes to CheckError with the 1-based grid row, so the first
                // row is reported as 1.
                if (rowdata.GetValue<int>("validatelogin", 0) == 1)
                {
                    bool bMAC = !hashDetails.ContainsKey(rowdata.GetValue<string>("etypeid")) || hashDetails[rowdata.GetValue<string>("etypeid")] == null || hashDetails[rowdata.GetValue<string>("etypeid")].Count == 0;
                    UIUtils.CheckError(bMAC, string.Format("第 {0} 行操作员{1} MAC地址和硬盘号两者必须输入一个", i + 1, rowdata.GetValue<string>("fullname")));
                }


                // Operators with no cache entry or an empty list add nothing to the saved list.
                if (!hashDetails.ContainsKey(rowdata.GetValue<string>("etypeid")))
                    continue;
                IList detailsList = hashDetails[rowdata.GetValue<string>("etypeid")] ;
                if (detailsList == null || detailsList.Count == 0)
                    continue;

                for (int j = 0; j < detailsList.Count; j++)
                {
                    IHashObject item = (IHashObject)detailsList[j];
                    // Each cached detail object is stamped with its operator's id, name and
                    // validation flag so the flat list stands alone on the server. These writes
                    // change the cached objects themselves.
                    item["etypeid"] = rowdata["etypeid"];
                    item["fullname"] = rowdata["fullname"];
                    item["validatelogin"] = rowdata.GetValue<int>("validatelogin", 0);

                    GridSaveData.Add(item);
                }
              
            }
            //检查数据
            CheckDate(GridSaveData);

            return GridSaveData;
        
        }
        /// <summary>
        /// 检测数据
        /// </summary>
        /// <param name="list"></param>
        private void CheckDate( IList list)
        {
            // Compares every pair of rows that share an etypeid and rejects a repeated non-empty
            // MAC address or disk number. For example, two rows for operator A both with MAC m1
            // fail at i=0, j=1 and are reported as rows 1 and 2. Row numbers count from the start
            // of that operator's run, so each operator's rows are expected to be contiguous, as
            // MadeSaveDate produces them.
            if (list == null || list.Count < 1)
                return;
            string tempID =(list[0] as IHashObject).GetValue<string>("etypeid");
            int tempFirstRow = 0;

            string tempID2 = tempID;
            int tempSecondRow = 0;
            for (int i = 0; i < list.Count; i++)
            {

                IHashObject item = (IHashObject)list[i];
                if (item.GetValue<string>("etypeid") != tempID)
                {
                    tempFirstRow = i;
                    tempID = item.GetValue<string>("etypeid");
                }
                for (int j = 0; j < list.Count; j++)
                {
                    IHashObject item2 = (IHashObject)list[j];
                    if (i == j)
                        continue;
                    if (item2.GetValue<string>("etypeid") != tempID2)
                    {
                        tempSecondRow = j;
                        tempID2 = item2.GetValue<string>("etypeid");
                    }
                    if (tempID != tempID2)
                        continue;
                    // An empty value never counts as a duplicate, so many rows may leave the MAC
                    // or the disk number blank.
                    bool bMac = !string.IsNullOrEmpty(item.GetValue<string>("macaddress")) && item.GetValue<string>("macaddress") == item2.GetValue<string>("macaddress");
                    bool bIP = !string.IsNullOrEmpty(item.GetValue<string>("harddiskno")) && item.GetValue<string>("harddiskno") == item2.GetValue<string>("harddiskno");
                    UIUtils.CheckError(bMac || bIP, string.Format("操作员{2}的第 {0} 行 MAC地址或硬盘号与第 {1} 行重复！", i - tempFirstRow + 1, j - tempSecondRow + 1, item.GetValue<string>("fullname")));
                }
 
            }
        }

        /// <summary>
        /// Builds one row per operator by joining matching detail values with ';'. For example,
        /// MACs m1 and m2 become "m1;m2", and TrimEnd strips only the trailing separator. The
        /// temporary strings are reset after each operator so values do not carry over.
        /// </summary>
        private IList MadeDate()
        {
            IList mainData = Form.grid.SaveData();
            IList details = this.detailsData;
            string tempMac = string.Empty;
            string tempIP = string.Empty;
            string tempEtypeid = string.Empty;
            IList saveMainData = new HashObjectList();

            for (int i = 0; i < mainData.Count; i++)
            {
                IHashObject mac = new HashObject();
                IHashObject rowdata = (IHashObject)mainData[i];
                tempEtypeid = rowdata.GetValue<string>("etypeid");
                for (int j = 0; j < details.Count; j++)
                {
                    IHashObject detailRowdata = (IHashObject)details[j];
                    if (detailRowdata.GetValue<string>("etypeid") == tempEtypeid)
                    {
                        tempMac += detailRowdata.GetValue<string>("macaddress") + ";";
                        tempIP += detailRowdata.GetValue<string>("harddiskno") + ";";
                    }

                }

                mac["macaddress"] = tempMac.TrimEnd(';');
                mac["harddiskno"] = tempIP.TrimEnd(';');
                mac["etypeid"] =  rowdata.GetValue<string>("etypeid");
                mac["validatelogin"] = rowdata.GetValue<int>("validatelogin", 0);

                saveMainData.Add(mac);
                tempMac = string.Empty;
                tempIP = string.Empty;
            }
            return saveMainData;

        }

		#endregion 

		#region 私有属性
        private IHashObjectList detailsData = new HashObjectList();

        /// <summary>
        /// 存储当前选择行工号
        /// </summary>
        private string currentEtypeid = string.Empty;
        /// <summary>
        /// 存储当前选择行姓名
        /// </summary>
        private string currentUsercode = string.Empty;
        /// <summary>
        /// 当前选择行是否校
        /// </summary>
        private int validatelogin = 0;
        /// <summary>
        /// 存储操作员对应的详细数据集合
        /// </summary>
        private Dictionary<string, IList> hashDetails = new Dictionary<string, IList>();
        #endregion 
        internal void onloaded(object sender, EventArgs e)
        {
            GetDeatil();
        }
        /// <summary>
        /// The cached list is assigned directly as grid1's data source. Operators without an entry
        /// get a null source and an empty detail grid.
        /// </summary>
        private void GetDeatil()
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            if (hashDetails.ContainsKey(row["etypeid"].ToString()))
            {
                Form.grid1.DataSource = hashDetails[row["etypeid"].ToString()];
            }
            else
            {
                Form.grid1.DataSource = null;
            }
        }


        /// <summary>
        /// The detail grid is reloaded for the newly selected operator in either case.
        /// </summary>
        internal void doSelectionChanged(object sender, EventArgs e)
        {
            if (Form.grid.OldSelectedRowIndex == -1)
            {
       
                  GetDeatil();
                }
            else
                GetDeatil();
            }

        /// <summary>
        /// Groups only consecutive rows, so the server must return rows ordered by etypeid. For
        /// example, ids A, A, B give A→2 rows and B→1 row, while A, B, A would make Dictionary.Add
        /// throw on the second A.
        /// </summary>
        private void GetAllDeatil()
        {
            IList  list = Service.GetAllDetails();
            if (list == null || list.Count <= 0)
                return;
            
            string tempEtypeID = (list[0] as IHashObject).GetValue<string>("etypeid");
            IList listTemp = new System.Collections.Generic.List<IHashObject>();
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject item = list[i] as IHashObject;
                if (item.GetValue<string>("etypeid") != tempEtypeID)
                {
                    hashDetails.Add(tempEtypeID, listTemp);
                    tempEtypeID = item.GetValue<string>("etypeid");
                    listTemp = new System.Collections.Generic.List<IHashObject>();
                }
                listTemp.Add(item);
            }

            hashDetails.Add(tempEtypeID, listTemp);

        }

        /// <summary>
        /// The cached list for the selected operator is replaced wholesale by grid1's current rows,
        /// and an empty grid stores an empty list.
        /// </summary>
        private void AddTempData()
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            string etypeid = row.GetValue<string>("etypeid");

            IList detailItem = Form.grid1.SaveData();
            if (hashDetails.ContainsKey(etypeid))
                hashDetails[etypeid] = detailItem;
            else
                hashDetails.Add(etypeid, detailItem);
        }
        public SetUserMacAndIPAction(SetUserMacAndIPForm form)
            : base(form)
        {
        }
		/// <summary>
		/// 构造
		/// </summary>
		public SetUserMacAndIPAction()
		{
		}

		/// <summary>
		/// 创建视图
		/// </summary>
		/// <returns></returns>
		protected override SetUserMacAndIPForm CreateForm()
		{
			return GamlReader.LoadForm<SetUserMacAndIPForm>("Service/SetUserMacAndIP.gaml");
		}

        internal void doSelectChanging(object sender, EventArgs e)
        {
            // AddTempData reads SelectedRowData, so it must run while the previous operator is
            // still selected. Otherwise grid1's rows would be stored under the new operator's id.
            AddTempData();
        }

        internal void doColumnChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData =e.RowData as IHashObject;
            if (rowData == null)
                return;
            // When an edited detail row has both MAC and disk number empty, the selected row's
            // data is replaced by an empty HashObject, clearing any other fields it held.
            if (string.IsNullOrEmpty(rowData.GetValue<string>("macaddress")) && string.IsNullOrEmpty(rowData.GetValue<string>("harddiskno")))
                Form.grid1.ModifySelectedRowData(new HashObject());
        }
	}
}
