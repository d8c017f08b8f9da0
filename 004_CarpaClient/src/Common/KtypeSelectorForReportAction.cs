/*
 * Drives a warehouse picker dialog that collects one or more warehouses and then opens a report or
 * stock page chosen by the form's durl value. Checkbox events keep two parallel strings:
 * comma-separated ids and semicolon-separated names. Their slots must stay aligned because each
 * name is read at the same index as its id. doBeforeDataBind re-marks rows from the id list each
 * time the grid binds, so choices survive moving between levels, and DoLayerChanging refuses to
 * descend below a checked parent. doConfirm compacts the lists and opens the target page with
 * them, doSelAll opens it with empty lists, and both then close the form.
 */
using System;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Repair;
using CarpaClient.Service;
using Galbenia.Windows.Gaml;
using System.ComponentModel;
using CarpaClient.Utils;
using CarpaClient.Stock;
using SelneFen.Stock;

namespace CarpaClient.Common {
    public class KtypeSelectorForReportAction : PageAction<KtypeSelectorForReportForm, KtypeSelectorForReportServiceProxy> {
        /// <summary>
        /// Runs base initialization first, then sets any incoming dr parameter to the value "dr".
        /// That value is later copied to the StockStartBase and PhysicalStock pages when the key is
        /// present.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            if (PageParams.ContainsKey("dr")) {
                PageParams["dr"] = "dr";
            }
        }

        /// <summary>
        /// 单据选择确认事件，根据传入的单据类型(durl）分别处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e) 
        {
            // Removes the empty slots that doCheckBox leaves behind. For example, ids
            // ",,00002,00001" with names ";;B;X" become "00002,00001" and "B;X". One counter i
            // walks both arrays, so each id keeps its name.
            int i = 0;
            string strStockListNew = "";
            string strStockListNameNew = "";
            string[] arrStockList = strStockList.Split(',');
            string[] arrStockListName = strStockListName.Split(';');
            for ( i = 0; i < arrStockList.Length; i++)
            {
                if (arrStockList[i] != "")
                {
                    if (strStockListNew != "")
                    {
                        strStockListNew = strStockListNew + "," + arrStockList[i];
                        strStockListNameNew = strStockListNameNew + ";" + arrStockListName[i];
                    }
                    else
                    {
                        strStockListNew = arrStockList[i];
                        strStockListNameNew = arrStockListName[i];
                    }
                }
            }
            strStockList = strStockListNew;
            strStockListName = strStockListNameNew;
            // An empty list after compaction means no warehouse is checked, and this check is made
            // before any page is created.
            if(strStockList=="")
            {
               UIUtils.CheckError(true,"请选择仓库！");
            }
            // strShowptype stays at "0" in every case. strShowkc becomes "1" only when the
            // showkcinfo control is both visible and true, so a hidden control always sends "0".
            var strShowptype = "0";
            var strShowkc= "0";
            if (Form.showkcinfo.IsVisible && Convert.ToBoolean(Form.showkcinfo.Value)) strShowkc = "1";
            // Each case creates the matching page action, fills its PageParams and opens it as an
            // MDI child. typeid is always "00000", and ktypeid and ktypename carry the compacted
            // lists.
            switch (Form.durl.Value.ToString())	
            {
                case "~/Stock/StockStatusList.gaml":
                    // Only this case and the FactStocksList case pass showkcinfo and isshowstop.
                    // showstockstop is 1 when the show-stopped box is checked and 0 otherwise.
                    var action01 = ObjectFactory.Create<PageAction>(typeof(StockStatusListAction));
                    action01.PageParams["showkcinfo"] = strShowkc;
                    action01.PageParams["typeid"] = "00000";
                    action01.PageParams["showptypeinfo"] = strShowptype;
                    action01.PageParams["ktypeid"] = strStockList;
                    action01.PageParams["isshowstop"] = 0;
                    action01.PageParams["ktypename"] = strStockListName;
                    action01.PageParams["showstockstop"] = Form.showstop.IsChecked ?1:0 ;
                    action01.ExecuteMDI();
                    break;
                case "~/Stock/FactStocksList.gaml":
                    // This action is created through ObjFty.New instead of ObjectFactory.Create,
                    // but it receives the same parameters as the StockStatusList case.
                    var action02 = ObjFty.New<FactStocksListAction>();
                    action02.PageParams["showkcinfo"] = strShowkc;
                    action02.PageParams["typeid"] = "00000";
                    action02.PageParams["showptypeinfo"] = strShowptype;
                    action02.PageParams["ktypeid"] = strStockList;
                    action02.PageParams["isshowstop"] = 0;
                    action02.PageParams["ktypename"] = strStockListName;
                    action02.PageParams["showstockstop"] = Form.showstop.IsChecked ? 1 : 0;
                    action02.ExecuteMDI();
                    break;
                  case "~/Stock/VirtualStockStausList.gaml":
                    var action03 = ObjectFactory.Create<PageAction>(typeof(VirtualStockStausListAction));                    
                    action03.PageParams["typeid"] = "00000";
                    action03.PageParams["showptypeinfo"] = strShowptype;
                    action03.PageParams["ktypeid"] = strStockList;
                    action03.PageParams["ktypename"] = strStockListName;
                    action03.PageParams["showstockstop"] = Form.showstop.IsChecked ? 1 : 0;
                    action03.ExecuteMDI();
                    break;
                    case "~/Stock/MultiStockStatusList.gaml":
                    var action04 = ObjectFactory.Create<PageAction>(typeof(MultiStockStatusListAction));                    
                    action04.PageParams["typeid"] = "00000";
                    action04.PageParams["showptypeinfo"] = strShowptype;
                    action04.PageParams["ktypeid"] = strStockList;
                    action04.PageParams["ktypename"] = strStockListName;  
                    action04.PageParams["showstockstop"] = Form.showstop.IsChecked ? 1 : 0;
                    action04.ExecuteMDI();
                    break;
                    case "~/Service/StockStartBase.gaml":
                    // Like the PhysicalStock case below, this page also gets the dr flag, the
                    // server-side isstypesingle setting, the caller's stypeids value (empty when
                    // absent) and a computed selectall flag.
                    var action05 = ObjectFactory.Create<PageAction>(typeof(StockStartBaseAction));                    
                    action05.PageParams["typeid"] = "00000";
                    action05.PageParams["showptypeinfo"] = strShowptype;
                    action05.PageParams["ktypeid"] = strStockList;
                    action05.PageParams["ktypename"] = strStockListName;
                    //任务导航菜单化，为了防止在任务中进入时显示任务导航菜单
                    if (PageParams.ContainsKey("dr"))
                    {
                        action05.PageParams["dr"] = "dr";
                    }
                    action05.PageParams["isstypesingle"] = ServerContext["isstypesingle"];
                    action05.PageParams["stypeid"] = PageParams.GetValue<string>("stypeids", string.Empty);
                    // && binds tighter than ||, so this reads (single AND one id AND that id not
                    // empty) OR (the packed list is empty). It tests the packed list, so empty
                    // slots left by doCheckBox do not affect the result.
                    action05.PageParams["selectall"] = single && strStockList.Split(',').Length == 1 && strStockList != string.Empty || strStockList == string.Empty;
                    action05.ExecuteMDI(); 
                    break;
                    case "~/Service/PhysicalStock.gaml":
                    var action06 = ObjectFactory.Create<PageAction>(typeof(PhysicalStockAction));
                    action06.PageParams["typeid"] = "00000";
                    action06.PageParams["showptypeinfo"] = strShowptype;
                    action06.PageParams["ktypeid"] = strStockList;
                    action06.PageParams["ktypename"] = strStockListName;
                    //任务导航菜单化，为了防止在任务中进入时显示任务导航菜单
                    if (PageParams.ContainsKey("dr"))
                    {
                        action06.PageParams["dr"] = "dr";
                    }
                    action06.PageParams["isstypesingle"] = ServerContext["isstypesingle"];
                    action06.PageParams["stypeid"] = PageParams.GetValue<string>("stypeids", string.Empty);
                    // Same precedence and same packed list as the StockStartBase case above.
                    action06.PageParams["selectall"] = single && strStockList.Split(',').Length == 1 && strStockList != string.Empty || strStockList == string.Empty;
                    action06.ExecuteMDI(); 
                    break;
                    case "~/Repair/WxStockInitBase.gaml":
                    var action07 = ObjectFactory.Create<PageAction>(typeof(WxStockInitBaseAction));                    
                    action07.PageParams["typeid"] = "00000";
                    action07.PageParams["showptypeinfo"] = strShowptype;
                    action07.PageParams["ktypeid"] = strStockList;
                    action07.PageParams["ktypename"] = strStockListName;
                    action07.ExecuteMDI(); 
                    break;
                    case "~/Repair/WxStockStatusList.gaml":
                    var action08 = ObjectFactory.Create<PageAction>(typeof(WxStockStatusListAction));                    
                    action08.PageParams["typeid"] = "00000";
                    action08.PageParams["showptypeinfo"] = strShowptype;
                    action08.PageParams["ktypeid"] = strStockList;
                    action08.PageParams["ktypename"] = strStockListName;
                    action08.ExecuteMDI(); 
                    break;
              case "~/Stock/StockDistributingList.gaml":
                    int Kcount = 0;
                    // CheckStockCount receives the compacted id list and the chosen etypeid, and
                    // its result is passed on as kcount. The FactStocksDiscList and
                    // WxStockDistributingList cases follow the same pattern.
                    Kcount = Service.CheckStockCount(strStockList, Form.etypeid.Value.ToString());


                    var action09 = ObjectFactory.Create<PageAction>(typeof(StockDistributingListAction));
                    action09.PageParams["typeid"] = "00000";
                    action09.PageParams["showptypeinfo"] = strShowptype;
                    action09.PageParams["ktypeid"] = strStockList;
                    action09.PageParams["ktypename"] = strStockListName;

                      action09.PageParams["kcount"] = Kcount;
                    action09.PageParams["showstockstop"] = Form.showstop.IsChecked ? 1 : 0;
                    action09.ExecuteMDI(); 
                    break;

                    case "~/Stock/FactStocksDiscList.gaml":
                       
                    int Kcount1 = 0;
                    Kcount1 = Service.CheckStockCount(strStockList, Form.etypeid.Value.ToString());


                    var action010 = ObjectFactory.Create<PageAction>(typeof(FactStocksDiscListAction));
                    action010.PageParams["typeid"] = "00000";
                    action010.PageParams["showptypeinfo"] = strShowptype;
                    action010.PageParams["ktypeid"] = strStockList;
                    action010.PageParams["ktypename"] = strStockListName;


                    action010.PageParams["kcount"] = Kcount1;
                    action010.PageParams["showstockstop"] = Form.showstop.IsChecked ? 1 : 0;
                    action010.ExecuteMDI();
                    break;
                    case "~/Repair/WxStockDistributingList.gaml":
                    int WXKcount = 0;
                    WXKcount = Service.CheckStockCount(strStockList, Form.etypeid.Value.ToString());
                    // Unlike the other two kcount cases, this case passes no showstockstop value.
                    var action011 = ObjectFactory.Create<PageAction>(typeof(WxStockDistributingListAction));
                    action011.PageParams["typeid"] = "00000";
                    action011.PageParams["showptypeinfo"] = strShowptype;
                    action011.PageParams["ktypeid"] = strStockList;
                    action011.PageParams["ktypename"] = strStockListName;
                       action011.PageParams["kcount"] = WXKcount;
                    action011.ExecuteMDI(); 
                    break;
                // Any other durl opens nothing, and the form is still closed below.
                default:
                    break;
            }
            // Closes the picker after whichever case ran, including the default one.
            Form.Close();
        }

        /// <summary>
        /// 双击某行，等效于点击下一级按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowDoubleClick(object sender, EventArgs e) 
        {
            // With no selected row the double-click does nothing.
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            // A positive sonnum marks a row with a lower level. Only such rows trigger the
            // next-level button, and that move passes through DoLayerChanging, which refuses it
            // when the row is checked.
            if (Convert.ToInt32(row["sonnum"].ToString()) > 0) Form.btnNext.DoClick();
        }

        /// <summary>
        /// After doCheckBox this may hold empty slots and a leading comma, e.g. ",,00002,00001".
        /// doConfirm strips those slots before the list is used.
        /// </summary>
        private string strStockList="";//所选仓库的编号
        /// <summary>
        /// Kept slot-for-slot with strStockList, empty slots included. Both strings are split and
        /// indexed together in every method that rebuilds them.
        /// </summary>
        private string strStockListName="";//所选仓库的名称
        /// <summary>
        /// Only doBeforeDataBind sets this, to true when a bound data set has exactly one row, and
        /// nothing in this class sets it back. doConfirm uses it in the selectall flag.
        /// </summary>
        private bool single = false; //单一的分类
        /// <summary>
        /// 勾选时先移除其下级仓库再加入当前仓库，取消勾选时移除当前仓库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCheckBox(object sender, ColumnChangeEventArgs e) 
        {
            // Runs after a checkbox cell changes. The row's new selected value decides whether the
            // row is added or removed.
            int i = 0;
            string strStockListNew = "";
            string strStockListNameNew = "";
            var row = (IHashObject)e.RowData;
            if (row.GetValue<bool>("selected"))
            {
                string[] arrStockList = strStockList.Split(',');
                string[] arrStockListName = strStockListName.Split(';');
                for (i = 0; i < arrStockList.Length; i++)
                {
                    if (arrStockList[i].ToString() != "")
                    {
                        // Shorter ids cannot start with the row's typeid, and Substring would
                        // throw for them, so they are kept as they are.
                        if (arrStockList[i].ToString().Length >= row["typeid"].ToString().Length)
                        {
                            // A stored id that starts with the row's typeid is treated as the row
                            // itself or one of its descendants, so a checked parent replaces its
                            // children. For example, checking 00001 while the list is
                            // "0000100001,00002" leaves ",,00002".
                            if (arrStockList[i].ToString().Substring(0, row["typeid"].ToString().Length) == row["typeid"].ToString())
                            {
                                // Dropped entries still add a separator to both strings. This
                                // keeps the ids and names at the same slot count, which doConfirm
                                // relies on when it pairs them by index.
                                strStockListNew = strStockListNew + ",";
                                strStockListNameNew = strStockListNameNew + ";";
                            }
                            else
                            {
                                strStockListNew = strStockListNew + "," + arrStockList[i];
                                strStockListNameNew = strStockListNameNew + ";" + arrStockListName[i];
                            }
                        }
                        else
                        {
                            strStockListNew = strStockListNew + "," + arrStockList[i];
                            strStockListNameNew = strStockListNameNew + ";" + arrStockListName[i];
                        }
                    }
                }

                strStockList = strStockListNew;
                strStockListName = strStockListNameNew;
                // After the loop the list is either empty or starts with a separator. The row's id
                // and fullname are appended at the end, so ",,00002" becomes ",,00002,00001".
                if (strStockList != "")
                {
                    strStockList = strStockList + "," + row["typeid"].ToString();
                    strStockListName = strStockListName + ";" + row["fullname"].ToString();
                }
                else
                {
                    strStockList = row["typeid"].ToString();
                    strStockListName = row["fullname"].ToString();
                }
             
            }
            else 
            {
                // Unchecking removes only the entry equal to the row's typeid, not its
                // descendants. It also leaves an empty slot in both strings.
                string[] arrStockList = strStockList.Split(',');
                string[] arrStockListName = strStockListName.Split(';');
                for (i = 0; i < arrStockList.Length; i++)
                {
                    if (arrStockList[i] != "")
                    {
                        if (arrStockList[i] == row["typeid"].ToString())
                        {
                            strStockListNew = strStockListNew + ",";
                            strStockListNameNew = strStockListNameNew + ";";
                        }
                        else
                        {
                            strStockListNew = strStockListNew + "," + arrStockList[i];
                            strStockListNameNew = strStockListNameNew + ";" + arrStockListName[i];                          
                        }
                    }
                }
                strStockList = strStockListNew;
                strStockListName = strStockListNameNew;
             }
        }

        /// <summary>
        /// 选择全部，不选择任何一个具体的，实际上表示全部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelAll(object sender, EventArgs e) 
        {
            // Uses the same show-flag logic as doConfirm but ignores the checked lists. Every case
            // passes empty ktypeid and ktypename instead.
            var strShowptype = "0";
            var strShowkc = "0";
            if (Form.showkcinfo.IsVisible && Convert.ToBoolean(Form.showkcinfo.Value)) strShowkc = "1";      
            switch (Form.durl.Value.ToString())
            {
                case "~/Stock/StockStatusList.gaml":
                    var action01 = ObjectFactory.Create<PageAction>(typeof(StockStatusListAction));
                    action01.PageParams["showkcinfo"] = strShowkc;
                    action01.PageParams["typeid"] = "00000";
                    action01.PageParams["showptypeinfo"] = strShowptype;
                    action01.PageParams["ktypeid"] = "";
                    action01.PageParams["isshowstop"] = 0;
                    action01.PageParams["showstockstop"] = Form.showstop.IsChecked ? 1 : 0;
                    action01.PageParams["ktypename"] = "";  
                    action01.ExecuteMDI();
                    break;
                case "~/Stock/FactStocksList.gaml":
                    var action02 = ObjFty.New<FactStocksListAction>();
                    action02.PageParams["showkcinfo"] = strShowkc;
                    action02.PageParams["typeid"] = "00000";
                    action02.PageParams["showptypeinfo"] = strShowptype;
                    action02.PageParams["ktypeid"] = "";
                    action02.PageParams["isshowstop"] = 0;
                    action02.PageParams["showstockstop"] = Form.showstop.IsChecked ? 1 : 0;
                    action02.PageParams["ktypename"] = "";  
                    action02.ExecuteMDI();
                    break;
                    case "~/Stock/VirtualStockStausList.gaml":
                    var action03 = ObjectFactory.Create<PageAction>(typeof(VirtualStockStausListAction));                 
                    action03.PageParams["typeid"] = "00000";
                    action03.PageParams["showptypeinfo"] = strShowptype;
                    action03.PageParams["showstockstop"] = Form.showstop.IsChecked ? 1 : 0;
                    action03.PageParams["ktypeid"] = "";
                    action03.PageParams["ktypename"] = "";   
                    action03.ExecuteMDI();
                    break;
                    case "~/Service/StockStartBase.gaml":
                    //选择仓库为“全部”时，如果检索不到仓库，则提示：“当前列表没有仓库！”
                    if (Form.grid.SaveData().Count == 0)
                    {
                        UIUtils.CheckError(true, "当前列表没有仓库！");
                    }
                    var action04 = ObjectFactory.Create<PageAction>(typeof(StockStartBaseAction));
                    action04.PageParams["typeid"] = "00000";
                    action04.PageParams["showptypeinfo"] = strShowptype;
                    action04.PageParams["ktypeid"] = "";
                    action04.PageParams["ktypename"] = "";
                    //任务导航菜单化，为了防止在任务中进入时显示任务导航菜单
                    if (PageParams.ContainsKey("dr"))
                    {
                        action04.PageParams["dr"] = "dr";
                    }
                    action04.PageParams["isstypesingle"] = ServerContext["isstypesingle"];
                    action04.PageParams["stypeid"] = PageParams.GetValue<string>("stypeids", string.Empty);
                    // Here selectall is always true, unlike the value computed from single and the
                    // list in doConfirm.
                    action04.PageParams["selectall"] = true;
                    action04.ExecuteMDI(); 
                    break;
                    case "~/Service/PhysicalStock.gaml":
                    //选择仓库为“全部”时，如果检索不到仓库，则提示：“当前列表没有仓库！”
                    if (Form.grid.SaveData().Count == 0)
                    {
                        UIUtils.CheckError(true, "当前列表没有仓库！");
                    }
                    var action05 = ObjectFactory.Create<PageAction>(typeof(PhysicalStockAction));
                    action05.PageParams["typeid"] = "00000";
                    action05.PageParams["showptypeinfo"] = strShowptype;
                    action05.PageParams["ktypeid"] = "";
                    action05.PageParams["ktypename"] = "";
                    //任务导航菜单化，为了防止在任务中进入时显示任务导航菜单
                    if (PageParams.ContainsKey("dr"))
                    {
                        action05.PageParams["dr"] = "dr";
                    }
                    action05.PageParams["isstypesingle"] = ServerContext["isstypesingle"];
                    action05.PageParams["stypeid"] = PageParams.GetValue<string>("stypeids", string.Empty);
                    action05.PageParams["selectall"] = true;
                    action05.ExecuteMDI(); 
                    break;
                    case "~/Repair/WxStockInitBase.gaml":
                    var action06 = ObjectFactory.Create<PageAction>(typeof(WxStockInitBaseAction));
                    action06.PageParams["typeid"] = "00000";
                    action06.PageParams["showptypeinfo"] = strShowptype;
                    // Like the other cases in this method, this one passes an empty list for all
                    // warehouses.
                    action06.PageParams["ktypeid"] = "";
                    action06.PageParams["ktypename"] = "";
                    action06.ExecuteMDI(); 
                    break;
                    case "~/Repair/WxStockStatusList.gaml":
                    var action07 = ObjectFactory.Create<PageAction>(typeof(WxStockStatusListAction));
                    action07.PageParams["typeid"] = "00000";
                    action07.PageParams["showptypeinfo"] = strShowptype;
                    action07.PageParams["ktypeid"] = "";
                    action07.PageParams["ktypename"] = "";
                    action07.ExecuteMDI(); 
                    break;
                case "~/Stock/StockDistributingList.gaml":

                    var action08 = ObjectFactory.Create<PageAction>(typeof(StockDistributingListAction));
                    int Kcount = 0;
                    // CheckStockCount is given an empty id list instead of the checked ids, and
                    // the result becomes kcount as it does in doConfirm.
                    Kcount = Service.CheckStockCount("", Form.etypeid.Value.ToString());

                    action08.PageParams["typeid"] = "00000";
                    action08.PageParams["showptypeinfo"] = strShowptype;
                    action08.PageParams["ktypeid"] = "";
                    action08.PageParams["ktypename"] = "";

                    action08.PageParams["kcount"] = Kcount;
                      
                    action08.PageParams["showstockstop"] = Form.showstop.IsChecked ? 1 : 0;
                    action08.ExecuteMDI(); 
                    break;

                    case "~/Stock/FactStocksDiscList.gaml":
                    var action09 = ObjectFactory.Create<PageAction>(typeof(FactStocksDiscListAction));
                    int Kcount1 = 0;
                    Kcount1 = Service.CheckStockCount("", Form.etypeid.Value.ToString());


                    action09.PageParams["typeid"] = "00000";
                    action09.PageParams["showptypeinfo"] = strShowptype;
                    action09.PageParams["ktypeid"] = "";
                    action09.PageParams["ktypename"] = "";

                    action09.PageParams["kcount"] = Kcount1;
                    action09.PageParams["showstockstop"] = Form.showstop.IsChecked ? 1 : 0;
                    action09.ExecuteMDI();
                    break;
                // Durl values without a case here open nothing, and the form still closes below.
                default:
                    break;
            }
            Form.Close();
        }
       
        /// <summary>
        /// Runs before the grid binds its rows. It sets selected on every row whose typeid appears
        /// in strStockList, so returning to a level shows earlier choices. The nested loops compare
        /// each row with each list entry.
        /// </summary>
        public void doBeforeDataBind(object sender, EventArgs e) 
        {
            var kl = sender as DataGrid;
            var rs = kl.DataSource;
            int i, j;
            if (strStockList != "")
            {
                // The raw list is split, so its empty slots take part in the comparison as empty
                // strings.
                string[] arr = strStockList.Split(',');
                for (i = 0; i < rs.Count; i++)
                {
                    var row = (IHashObject)rs[i];
                    for (j = 0; j < arr.Length; j++)
                    {
                        if (row["typeid"].ToString() == (arr[j]).ToString())
                        {
                            row["selected"] = true;
                        }
                    }
                }
            }
            // A count of exactly one turns single on. Other counts leave single as it was.
            if (rs.Count == 1) single = true;
        }

        /// <summary>
        /// 表格的回车事件，调用确定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowEnterPress(object sender, CancelEventArgs e) 
        {
            // Sets Cancel on the Enter event, then runs the same confirm path as the button, which
            // opens the chosen page and closes the form.
            e.Cancel = true;
            doConfirm(sender, e);
        }

        /// <summary>
        /// 下一级被点击后检查当前选中行，没有被选中则可以进入，否则取消进入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoLayerChanging(object sender, XWGridLayerChangingEventArgs e) {
            // Only moves to a lower level are checked here. For other moves e.Cancel is left
            // untouched.
            if (e.IsNext) {
                var row = Form.grid.SelectedRowData;
                // A missing row or a row without children returns early without setting e.Cancel.
                if (row == null || row.GetValue<int>("sonnum") == 0) return;
                // A checked parent already stands for its descendants. Entering it would let a
                // child be checked beside it, because doCheckBox removes only ids starting with
                // the row being checked, never the row's ancestors.
                if (!row.GetValue<bool>("selected")) {
                    e.Cancel = false;
                } else { 
                    UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
                    e.Cancel = true;
                }
            }
        }
        #region Constructor
        public KtypeSelectorForReportAction(KtypeSelectorForReportForm form) : base(form) { }
        public KtypeSelectorForReportAction() { }
        #endregion
        #region LoadForm
        protected override KtypeSelectorForReportForm CreateForm() {
            return GamlReader.LoadForm<KtypeSelectorForReportForm>("Common/KtypeSelectorForReport.gaml");
        }
        #endregion

        #region 查询
        private void doFilter() {
            // Clearing the id list means doBeforeDataBind marks no row as selected when the
            // refreshed data binds.
            strStockList = string.Empty;
            string filter = Convert.ToString(Form.filter.Value);
            var btnPrec = Form.btnPre; //上一级
            var btnNext = Form.btnNext; //下一级
            // The level navigation buttons are shown only while the filter box is empty. Any
            // filter text hides both buttons.
            bool nextIsVisible = string.IsNullOrEmpty(filter) ? true : false;
            var btnPrecIsVisible = nextIsVisible;
            //恢复下一级按钮显示
            btnNext.IsVisible = nextIsVisible;
            //恢复上一级按钮显示
            btnPrec.IsVisible = btnPrecIsVisible;
            var ph = new HashObject();
            // Reuses the parid from the pager's current query, so the refresh keeps the current
            // parent level.
            ph["parid"] = Form.grid.Pager.QueryParams["parid"];
            ph["filter"] = filter;
            // Sends 0 when the show-stopped box is checked and 1 when it is not. This is the
            // reverse of the showstockstop values sent to the report pages.
            ph["showstockstop"] = Form.showstop.IsChecked ? 0 : 1;
            Form.grid.Pager.Refresh(ph);

        }

        /// <summary>
        /// Event-handler form of the refresh. onchange below calls the same private method.
        /// </summary>
        public void doFilter(object sender, EventArgs e) { 
            doFilter();
        }
        #endregion

        internal void onchange(object sender, EventArgs e) {
            doFilter();
        }
    }
}
