/*
 * Runs a dialog that collects an end date, a set of units and a list of day-range buckets, then
 * hands them to the caller through PageParams. Initialize fills the date, loads the saved bucket
 * rows from the service and seeds the unit grid with one blank row, which daf keeps or drops on
 * each bind of that grid. FStringList holds the ids of the chosen units and stays in step with the
 * unit grid as rows are added or removed. SetDayToTitle turns each bucket's day count into a
 * running range title and is rerun on grid edits and before confirming. DoOK builds a quoted id
 * list, saves the buckets through the service and closes the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GraspControls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient;
using Carpa.Net;
using CarpaServer.Report.ReportPage.Proxy;

namespace CarpaClient.Report.ReportPage
{
	public class ZLfenzConAction : PageAction<ZLfenzConForm, ZLfenzConServiceProxy>
    {
        /// <summary>
        /// Hooks daf only after FormShow has set the first data source, so later rebinds of the
        /// unit grid keep the placeholder rule.
        /// </summary>
        public override void Initialize()	
        {
			base.Initialize();
			FormShow();

            Form.BtypeGrid.BeforeDataBind += daf;
		}

        /// <summary>
        /// Starts the end date at the login date and shows one blank unit row so the grid is never
        /// empty.
        /// </summary>
        public void FormShow()
        {
            Form.EndDate.Text = UserInfo.LoginDate;
            loadFzData();

            IList list = new ArrayList();
            IHashObject data = new HashObject();
            data["busercode"] = "";
            data["bfullname"] = "";
            list.Add(data);
            Form.BtypeGrid.DataSource = list;
        }

        //加载分账配置
        public void loadFzData()
        {
            IHashObject data = new HashObject();
            data["title"] = "";
            data["lday"] = 0;
            data["smode"] = "S";
            // The callback replaces the bucket grid asynchronously, so titles are computed only
            // once the rows are in place.
            Service.GetAccountYearCfg(data, (lists) =>
            {
                Form.Grouping.DataSource = lists;
                // With fewer than 12 saved rows, twelve default buckets of 30 days are used
                // instead; the last gets 99999 so it reads as the open-ended bucket.
                if (lists.Count < 12)
                {
                    IList my_lists = new ArrayList();
                    for (int i = 0; i < 12; i++)
                    {
                        IHashObject datas1 = new HashObject();
                        datas1["title"] = "";
                        datas1["day"] = "30";
                        if (i == 11)
                        {
                            datas1["day"] = "99999";
                        }
                        my_lists.Add(datas1);
                    }
                    Form.Grouping.DataSource = my_lists;
                }

                SetDayToTitle();
            });
        }

        /// <summary>
        /// 设置天数标题
        /// </summary>
        public void SetDayToTitle()
        {
            // Rewrites each row so its day is a positive int and its title shows the days it
            // covers, starting where the previous bucket ended. With days 30, 30 and 99999: row 0
            // covers 1 to 30 (qibegin 31), row 1 covers 31 to 60 (qibegin 61), and the last row
            // reads "从61天以上".
            var lists = Form.Grouping.DataSource;
            int qibegin = 0;
            for (int i = 0; i < lists.Count; i++)
            {
                var data = (IHashObject)lists[i];
                string day = data.GetValue<string>("day");
                // Empty, longer than nine characters, or zero and below resets to 30; the length
                // and empty tests come first, so int.Parse is not reached for those values.
                if (day.Trim().Length > 9 || day == "" || int.Parse(day) <= 0)
                {
                    data["day"] = "30";
                }

                day = data.GetValue<string>("day");
                if (day != "")
                {
                    data["day"] = Convert.ToInt32(day);
                    // The first bucket starts at day 1; every later one starts at qibegin, the day
                    // after the previous bucket's end.
                    int dayBegin = i == 0 ? 1 : qibegin;

                    if (data.GetValue<string>("day").Trim().Length >= 10 && double.Parse(data.GetValue<string>("day").Trim()) > 2147483647)
                    {
                        GraspMessageBox.Show("请输入小于2147483647的数值", () =>
                        {
                            data["day"] = "2147483647";
                            Form.Grouping.DataSource = lists;
                        });
                    }
                    else
                    {
                        qibegin = int.Parse(data.GetValue<string>("day").Trim()) + dayBegin;

                        // The last row gets no upper bound, whatever its day value.
                        if (i == lists.Count - 1)
                        {
                            data["title"] = "从" + dayBegin + "天以上";
                        }
                        else
                        {
                            data["title"] = "从" + dayBegin + "至" + (qibegin - 1) + "天";
                        }
                    }


                    // Pushes the rewritten row back into the grid one row at a time.
                    Form.Grouping.ModifyRowData(i, data, true);
                }
            }
        }

        /// <summary>
        /// 获取操作单位列表串
        /// </summary>
        /// <param name="rBtypeStr"></param>
        /// <returns></returns>
        public bool GetBTypeStr(ref  string rBtypeStr) //单位
        {
            // Recomputes titles first so the saved bucket rows match what is shown.
            SetDayToTitle();

            rBtypeStr = "";

            for (int i = 0; i < FStringList.Count; i++)
			{
                if (FStringList[i] != "")
                {
                    // Joins the non-empty ids as quoted, comma-separated values, e.g. ids 001 and
                    // 002 give '001','002'.
                    rBtypeStr = (rBtypeStr != "") ? string.Format("{0},'{1}'", rBtypeStr, FStringList[i]) : "'" + FStringList[i] + "'";
                }
            

			}
            
            UIUtils.CheckError(rBtypeStr == "", "请先选择单位！");
            
         

            IHashObject obj=new HashObject();
            obj["title"]="";
            obj["lday"] = 0;
            // A "D" record is sent before the per-bucket "A" records, and each record is its own
            // service call.
            obj["smode"]="D";

            Service.GetAccountYearCfgReturnvalue(obj);


            var lists = Form.Grouping.DataSource;
            for (int i = 0; i < lists.Count; i++)
            {
                if (((IHashObject)lists[i]).GetValue<string>("day") != "" || ((IHashObject)lists[i]).GetValue<string>("day") != "0")
                {
                    IHashObject obj1 = new HashObject();
                    obj1["title"] = ((IHashObject)lists[i]).GetValue<string>("title");
                    obj1["lday"] = ((IHashObject)lists[i]).GetValue<string>("day");
                    // Each bucket goes out with its computed title and its day count as lday.
                    obj1["smode"] = "A";
                
                    Service.GetAccountYearCfgReturnvalue(obj1);

                }
            }

            UIUtils.CheckError((Form.BtypeGrid.DataSource.Count > 201), "选择了太多的单位，最多选择200个单位。");

            return true;
        }

        /// <summary>
        /// 选择单位
        /// </summary>
        internal void DoChooseBtype(object sender, EventArgs e)
        {
            // boo records whether the unit being checked is new; a match sets it false and stops
            // the scan.
            bool boo = true;
            var action = new TcBasePageAction();

            // The selector edit is passed through Form.Tag and, with the page params below, sets
            // the picker to unit records starting from parid "00000".
            GraspXWSelectorEdit balltype = new GraspXWSelectorEdit();
            balltype.TypeName = "btype";
            balltype.ModeName = "balltypemode";
            action.Form.Tag = balltype;

            action.PageParams["basetype"] = "b";
            action.PageParams["parid"] = "00000";
            action.PageParams["flag"] = false;
            action.PageParams["havqty"] = false;
            action.PageParams["modename"] = "balltypemode";
            action.PageParams["displaystop"] = 1;
            action.PageParams["btypeid"] = string.Empty;
            
            action.Form.Ok += ((sender1, e1) =>
            {
                IList dataSource = Form.BtypeGrid.DataSource == null ? new ArrayList() : Form.BtypeGrid.DataSource;
                // Only the first returned row is used; its id is sent to IsClass with the current
                // user, and the unit rows it returns are the ones added.
                var datas = ((TcBasePageAction)action.Form.Action).ReturnRowDataList;
                string id = datas[0].GetValue<string>("btypeid");

                IHashObject obj = new HashObject();
                obj["cmode"] = "B";
                obj["typeid"] = id;
                obj["operator"] = UserInfo.UserID;
                Service.IsClass(obj, (lists) =>
                    {
                        for (int i = 0; i < lists.Count; i++)
                        {
                            for (int j = 0; j < FStringList.Count; j++)
                            {
                                if (FStringList[j] == ((IHashObject)lists[i]).GetValue<string>("btypeid"))
                                {
                                    boo = false;
                                    break;
                                }
                                else
                                {
                                    boo = true;
                                }
                            }
                            // Adds the unit only when its id is not already in FStringList, so
                            // picking the same unit twice adds no second row.
                            if (boo == true)
                            {
                                FStringList.Add(((IHashObject)lists[i]).GetValue<string>("btypeid"));
                                IHashObject data = new HashObject();
                                data["btypeid"] = ((IHashObject)lists[i]).GetValue<string>("btypeid");
                                data["busercode"] = ((IHashObject)lists[i]).GetValue<string>("busercode");
                                data["bfullname"] = ((IHashObject)lists[i]).GetValue<string>("bfullname");
                                dataSource.Add(data);
                            }
                        }
                        // The grid is rebound once after all units are added, which also runs daf
                        // and drops the blank placeholder.
                        Form.BtypeGrid.DataSource = dataSource;
                    });
            });
                
            action.ExecuteModal();
        }

        /// <summary>
        /// 删除选中单位
        /// </summary>
        internal void DoDeleteRow(object sender, EventArgs e)
        {
            // The index is read before removal so the grid can reselect the row that moves into
            // that slot.
            int index = Form.BtypeGrid.SelectedRowIndex;
            var data = Form.BtypeGrid.SelectedRowData;

            if (data == null)
            {
                return;
            }

            // The id leaves FStringList as well as the grid, so the unit can be chosen again and
            // is no longer sent by GetBTypeStr.
            FStringList.Remove(data.GetValue<string>("btypeid"));

            var lists = Form.BtypeGrid.DataSource;
            lists.RemoveAt(Form.BtypeGrid.SelectedRowIndex);
            Form.BtypeGrid.DataSource = lists;


            ReportCommon.SelectOldIndex(Form.BtypeGrid, index); //移除选中Kind记录后，自动选择后一个
        }

        /// <summary>
        /// 删除全部单位
        /// </summary>
        internal void DoDeleteAll(object sender, EventArgs e)
        {
            // Clears both the id list and the grid together; the rebind then lets daf put the
            // blank row back.
            FStringList.Clear();
            Form.BtypeGrid.DataSource = new ArrayList(); 
        }

        internal void DoOK(object sender, EventArgs e)
        {
            string btypeStr="";
            // Parameters are set and the form closed only when GetBTypeStr returns true.
            if (GetBTypeStr(ref btypeStr))
            {
                PageParams["date"] = Form.EndDate.Value;
                PageParams["szunit"] = btypeStr;
                // The index of the chosen analysis type is passed on as mode.
                PageParams["mode"] = Form.AnalyzeType.SelectedIndex;

                Form.DoOk();
            }
        }

        internal void DoBtypeGridDoubleClick(object sender, EventArgs e)
        {
            DoChooseBtype(sender, e);
        }

        internal void DoChange(object sender, EventArgs e)
        {
            try
            {
                int selectIndex = Form.Grouping.SelectedRowIndex;
                // Detaches the handler so any Change raised while SetDayToTitle rewrites rows does
                // not re-enter it; finally reattaches it whether or not an error occurs.
                Form.Grouping.Change -= DoChange;

                SetDayToTitle();

                Form.Grouping.SelectedRowIndex = selectIndex; //重新Set选中行
            }
            catch (Exception ex)
            {
            	string err=	ex.Message;
            }
            finally
            {
                Form.Grouping.Change += DoChange;
            }
        }

        internal void DoOnKeyDown(object sender, KeyEventArgs e)
        {
            int key = e.PlatformKeyCode;

            if (key == 13)//Enter=13
            {
                e.Handled = true;//屏蔽回车键触发按钮的Click事件
            }
        }
        
        #region 数据对象
        /// <summary>
        /// Ids of the units shown in the unit grid, kept in step by the choose and delete handlers;
        /// the blank placeholder row has no entry.
        /// </summary>
        IList<string> FStringList = new List<string>();

        #endregion

        public ZLfenzConAction(ZLfenzConForm form)
            : base(form)
        {
        }

		public ZLfenzConAction()
		{
		}

        protected override ZLfenzConForm CreateForm()
        {
            // The form's layout and controls come from this gaml file.
            return GamlReader.LoadForm<ZLfenzConForm>("Report/ReportPage/ZLfenzCon.gaml");
        }
        /// <summary>
        /// Runs before each bind of the unit grid: an empty list gets a blank placeholder row, and
        /// a list with more than one row whose first row has an empty code loses that placeholder.
        /// </summary>
        void daf(object sender, EventArgs e)
        {
            var lists = Form.BtypeGrid.DataSource;
            if (lists.Count < 1)
            {
                IHashObject data = new HashObject();
                data["busercode"] = "";
                data["bfullname"] = "";
                lists.Add(data);
                Form.BtypeGrid.DataSource = lists;
            }
            else if (lists.Count > 1 && ((IHashObject)lists[0]).GetValue<string>("busercode") == "")
            {
                lists.RemoveAt(0);
                Form.BtypeGrid.DataSource = lists;
            }
        }
    }
}
