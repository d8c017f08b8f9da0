/*
 * Drives a form for building a configuration sheet. One grid (productgridname) lists products for
 * the current component category and brand, and another (datagridname) holds one DiyStructName row
 * per component with its product, price, count and remark. Initialize loads products, brands and
 * sheet rows through DiySystemServiceProxy. Row buttons and the count combo box edit those rows,
 * re-render the grid and recompute the quantity and money totals from it. Saving validates the
 * rows, sends a header hash holding the grid's collection to the service, then resets the form or
 * closes it. The fields ifclear, savecount, closeed and ifclose carry state between the clear,
 * save and closing handlers.
 */
using CarpaClient;
using CarpaClient.Base;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Windows.Data;
using System.Windows.Input;
using SelneFen.Base;
using CarpaClient.Plug;
using CarpaServer.Test.Proxy;
using Carpa.Net;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using CarpaClient.Test;
using Button = Galbenia.Windows.Controls.Button;
using ComboBox = Galbenia.Windows.Controls.ComboBox;
using Math = CarpaClient.Math;


namespace CarpaClient.Test.DiyUi
{
    [WebServiceProxyType(typeof(DiySystemServiceProxy))]
    public partial class DiySystem :Form
    {
        /// <summary>
        /// Set to "0" by Empty_Click and after a successful save. DiyStructNameBind then asks for
        /// the blank template ("0") instead of the sheet in PageParams, and Form_Closing stops
        /// prompting on an edited sheet.
        /// </summary>
        private string ifclear=string.Empty;
        /// <summary>
        /// Set to 1 by the save button and back to 0 when the form resets after a save.
        /// Form_Closing treats 1 as "already saved" and closes without saving again.
        /// </summary>
        private int savecount=0;
        /// <summary>
        /// Set by Form_Closing when the user answers "yes" to save on close, so the save-success
        /// callback closes the form instead of resetting it.
        /// </summary>
        private bool closeed=false;
        /// <summary>
        /// Raised just before every programmatic Close() so that Form_Closing returns at once
        /// instead of cancelling and prompting again.
        /// </summary>
        private bool ifclose = false;
        public new DiySystemServiceProxy Service 
        {
            // Casts the base service to the proxy type named in the WebServiceProxyType attribute,
            // so the calls below can reach the DIY-specific service methods.
            get { return (DiySystemServiceProxy)base.Service; } 
        }
        public override void Initialize()
        {
            // The category must be set to "CPU" before ProductBind runs, because ProductBind reads
            // savestructnameid.Text as its category filter. DiyStructNameBind fills datagridname,
            // which GetDiyStruct and the total methods read later.
            base.Initialize();
            savestructnameid.Text = "CPU";
            ProductBind("");
            DiyBrandNameBind("CPU");
            DiyStructNameBind();
            // Hooking LoadingRow lets each generated product row get the click handler that
            // detects a double-click.
            productgridname.LoadingRow +=new EventHandler<DataGridRowEventArgs>(Grid_LoadingRow);
            comment.Text = PageParams.GetValue("comment", "");
            // These are the same four characters the remark regexes in checkedmessage and
            // TextBox_TextChanged reject.
            ClientSettings.EditFilterChars = "%'[]";
            EmployeeLable.Foreground = new SolidColorBrush(Colors.Blue);
        }
        /// <summary>
        /// 设置商品选择datagrid双击之后添加商品信息的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_LoadingRow(object sender,DataGridRowEventArgs e)
        {
            // Removing before adding keeps exactly one subscription per row, even when LoadingRow
            // fires again for a row object that is reused.
            e.Row.MouseLeftButtonUp -=new MouseButtonEventHandler(Grid_MouseLeftButtonUp);
            e.Row.MouseLeftButtonUp +=new MouseButtonEventHandler(Grid_MouseLeftButtonUp);
        }
        
        /// <summary>
        /// Emulates a double-click. The time of the previous click is kept in productgridname.Tag.
        /// If the next click comes less than 300 ms later (for example 10:00:00.100 then
        /// 10:00:00.350, which is 250 ms), the selected product's edit page opens modally.
        /// </summary>
        private void Grid_MouseLeftButtonUp(object sender,MouseButtonEventArgs e)
        {
            TimeSpan tvalue=DateTime.Now.TimeOfDay;
            if(productgridname.Tag!=null)
            {
                TimeSpan s=((TimeSpan)productgridname.Tag);
                if((tvalue-s)<TimeSpan.FromMilliseconds(300))
                {
                    // The page parameters ask the edit action to show the product detail with
                    // prices for the selected row's TypeId.
                    PageAction action=ObjectFactory.Create<PageAction>(typeof(PtypeEditAction));
                    action.PageParams["ifptypedetail"]="1";
                    action.PageParams["ifshowprice"]="1";
                    action.PageParams["typeid"]=((DiyClass)productgridname.SelectedItem).TypeId;
                    action.ExecuteModal();
                }
            }
            // Always stores the current click time, so each click becomes the reference for the
            // next one.
            productgridname.Tag=tvalue;
        }
        #region 商品类型选择
        public DiySystem()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 根据产品组成信息名称查询组成信息名和typeid
        /// </summary>
        private void DiyStructNameBind()
        {
            // The key sent to the service is "0" for a new sheet or after clearing, and otherwise
            // the "indexid" page parameter of the sheet being edited.
            string s=string.Empty;
            if(PageParams.Count==0||ifclear.Equals("0"))
                s="0";
            else
            {
                s=(PageParams["indexid"]).ToString();
            }
            List<DiyStructName> diystructnamelist=new List<DiyStructName>();
            // The callback turns each returned row into a DiyStructName and binds the list to
            // datagridname. It then fills the header fields: first from the first row, then from
            // the page parameters, which override it.
            Service.FindStructNameandId(s,delegate(IList StructNamedata)
            {
                for(int i=0;i<StructNamedata.Count;i++)
                {
                    IHashObject stname=StructNamedata[i] as IHashObject;
                    DiyStructName structname=new DiyStructName();
                        structname.Diystructname=stname["fullname"].ToString();
                        structname.Typeid=stname["typeid"].ToString();
                        structname.Ptypeid=stname["ptypeid"].ToString();
                        structname.Name=stname["pfullname"].ToString();
                        // The quantity arrives as text that may carry decimals. It is parsed as a
                        // double and narrowed to Int16, so "2.00" gives 2.
                        structname.Count=Convert.ToInt16(Convert.ToDouble(stname["qty"].ToString()));
                        structname.Price=Math.roundTo(Convert.ToDecimal(stname["saleprice"]),DigitConfig.GetRountDigit(DigitType.Price)).ToString();
                    // On a sheet opened with more than one page parameter, a row that has a
                    // product but whose rounded price text is "-" is shown as 0.
                    if(structname.Price == "-" && PageParams.Count > 1 && !string.IsNullOrEmpty(stname["ptypeid"].ToString()))
                    {
                            structname.Price = "0";
                       }
                        structname.Comment=stname["remark"].ToString();
                        diystructnamelist.Add(structname);
                    if(stname["remark"].ToString()!="")
                        comment.Text=stname["billremark"].ToString();
                    if(stname["totalqty"].ToString()!="")
                        productcount.Text=Convert.ToInt16(Convert.ToDouble(stname["qty"].ToString())).ToString();
                    if(stname["totalmoney"].ToString()!="0.00") 
                        totalprice.Text=Math.roundTo(Convert.ToDecimal(stname["totalmoney"].ToString()),DigitConfig.GetRountDigit(DigitType.Total)).ToString();
                    if(stname["indexorderid"].ToString()!="")
                        IndexOrderId.Text=stname["indexorderid"].ToString();
                
                }
                // The same list instance stays referenced by the view. The handlers below change
                // its DiyStructName objects in place, then call updategriditemsSource to redraw
                // them.
                PagedCollectionView ProductView=new PagedCollectionView(diystructnamelist);
                datagridname.ItemsSource=ProductView;
                IndexOrderId.Text=(StructNamedata[0] as IHashObject)["orderid"].ToString();
                checkename.Text=(StructNamedata[0] as IHashObject)["checke"]==null?UserInfo.UserName:(StructNamedata[0] as IHashObject)["checke"].ToString();
                Employee.Value=(StructNamedata[0] as IHashObject)["etypeid"]==null?"":(StructNamedata[0] as IHashObject)["etypeid"].ToString();
                Employee.Text=(StructNamedata[0] as IHashObject)["etypefullname"]==null?"":(StructNamedata[0] as IHashObject)["etypefullname"].ToString();
                if(PageParams.Count!=0)
                {
                    IndexOrderId.Text=(PageParams["billcode"]).ToString();
                    Employee.Value=(PageParams["etypeid"]).ToString();
                    Employee.Text=(PageParams["efullname"]).ToString();
                    checkename.Text=(PageParams["check"]).ToString();
                    comment.Text=(PageParams["comment"]).ToString();
                }
                // After a clear on an existing sheet, only the bill code and checker survive.
                // Comment and employee are blanked even though the previous block set them.
                if(PageParams.Count!=0&&ifclear.Equals("0"))
                {
                    IndexOrderId.Text=(PageParams["billcode"]).ToString();
                    checkename.Text=(PageParams["check"]).ToString();
                    comment.Text="";
                    Employee.Value="";
                    Employee.Text="";
                }
                // These sums over the bound rows replace any total values that were set inside the
                // loop.
                productcount.Text=GetCountTotal().ToString();
                totalprice.Text=GetPriceTotal().ToString("0.00");
            }
            );
        }
        /// <summary>
        /// 根据组成信息类型名称查询品牌
        /// </summary>
        /// <param name="structname">组成信息类型名称</param>
        private void DiyBrandNameBind(string structname)
        {
            // A synthetic "all brands" entry with an empty typeid is appended after the service's
            // brands and selected by default, so the list starts unfiltered.
            HashObject all=new HashObject();
            all.Add("typeid","");
            all.Add("fullname","所有品牌");
            // This call returns its list directly, unlike FindStructNameandId, which delivers its
            // rows through a callback.
            IList brandnamelist=Service.FindbrandNameByStructName(structname);
            brandnamelist.Add(all);
            branddroplist.DataSource=brandnamelist;
            branddroplist.SelectedIndex=brandnamelist.Count-1;
            // The label shows the category name followed by the word for "brand", for example
            // "CPU品牌".
            brandtextname.Text=structname+"品牌";
        }
        /// <summary>
        /// 商品实体类绑定
        /// </summary>
        /// <param name="fullname"></param>
        private void ProductBind(string fullname)
        {
            // Queries products by brand name (empty means every brand) within the category held in
            // savestructnameid.
            IList producdata=Service.FindAllProductByFullName(fullname,((object)savestructnameid.Text).ToString());
            List<DiyClass> productlist=new List<DiyClass>();
            ArrayList store=new ArrayList();
            
            for(int i=0;i<producdata.Count;i++)
            {
                DiyClass productct=new DiyClass();
                var product=producdata[i] as IHashObject;
                productct.TypeId=product["typeid"].ToString();
                productct.FullName=product["fullname"].ToString();
                // The image URL is built from the product's typeid and orderid, then converted by
                // BrowserUtils.ConvertUrl.
                productct.ImgURL=BrowserUtils.ConvertUrl(string.Format("~/Base/GoodsImage.gspx?style=ptype&ptypeid={0}&orderid={1}",product["typeid"],product["orderid"]));
                // A missing retail price is shown as "-". surebutton_Click later turns "-" into a
                // price of "0".
                if(product["retailprice"]==null)
                    productct.RetailPrice="-";
                    
                else productct.RetailPrice=Math.roundTo(Convert.ToDecimal(product["retailprice"].ToString()),DigitConfig.GetRountDigit(DigitType.Price)).ToString();
                // The service can return the same typeid more than once. Only the first occurrence
                // is kept, with CheckHad scanning the typeids already stored.
                if(!CheckHad(store,product["typeid"].ToString()))
                {
                store.Add(product["typeid"].ToString()); 
                productlist.Add(productct); 
                }  
            }
            // Grid and pager share one view, so paging in the pager changes the rows the grid
            // shows.
            PagedCollectionView producView=new PagedCollectionView(productlist);
            productgridname.ItemsSource=producView;
            productpagername.Source=producView;
        }
        #endregion
        /// <summary>
        /// 查找集合里是否有当前对象
        /// </summary>
        /// <param name="store">集合</param>
        /// <param name="typeid">类型ID</param>
        /// <returns></returns>
        private bool CheckHad(ArrayList store, string typeid)
        {
            // Linear scan with exact, case-sensitive string equality. An empty store returns
            // false.
            for (int i = 0; i < store.Count; i++)
            {
                if ((string)store[i] == typeid)
                {
                    return true;
                }
       
            }
            return false;
        }
        /// <summary>
        /// 更换组成类型名称刷新datagrid的itemsource的动态数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The button's caption is the category name, for example "CPU". It becomes the current
            // category, which drives the brand list, the product query and the sheet row
            // surebutton_Click fills.
            string name = ((Button)sender).Content.ToString();
            savestructnameid.Text = name;
            DiyBrandNameBind(name);
            ProductBind("");
        }
        /// <summary>
        /// 品牌名称下拉选择改变时刷新商品列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void branddroplist_Change(object sender, EventArgs e)
        {
            // Selecting the "all brands" entry maps to an empty brand filter. Any other text is
            // passed to ProductBind as the brand name.
            var Fullname = (((sender as DropDownEdit).SelectedText).Equals("所有品牌")) ? "" : ((sender as DropDownEdit).SelectedText).ToString();
            ProductBind(Fullname);
            datagridname.UpdateLayout();
        }
        /// <summary>
        /// 删除当前行的信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelbutton_Click(object sender,RoutedEventArgs e)
        {
            // Clears the clicked sheet row back to its placeholder state. A "-" price is skipped
            // by GetPriceTotal. An empty Ptypeid is skipped by checkedmessage and disables the
            // row's remark and count editors. A count of 0 removes the row from the quantity
            // total.
            DiyStructName delete=(DiyStructName)((HyperlinkButton)sender).DataContext;
            delete.Name="-";
            delete.Price="-";
            delete.Ptypeid="";
            delete.Count=0;
            delete.Comment="";
            updategriditemsSource();
            productcount.Text=GetCountTotal().ToString();
            totalprice.Text=Math.roundTo(Convert.ToDecimal(GetPriceTotal()),DigitConfig.GetRountDigit(DigitType.Total)).ToString();
        }
        /// <summary>
        /// Copies the clicked product into the sheet row for the current category, found by
        /// GetDiyStruct. For example, category "CPU" and a product priced 899.5 gives that row the
        /// product name, the price rounded to the price digits, and count 1.
        /// </summary>
        private void surebutton_Click(object sender,RoutedEventArgs e)
        {
          
            var addbut=(DiyClass)((HyperlinkButton)sender).DataContext;
            var updatebut=GetDiyStruct(savestructnameid.Text);
            updatebut.Name=addbut.FullName;
            updatebut.Price=addbut.RetailPrice.Equals("-")?"0":Math.roundTo(Convert.ToDecimal(addbut.RetailPrice),DigitConfig.GetRountDigit(DigitType.Price)).ToString();
            updatebut.Count=1;
            updatebut.Ptypeid=addbut.TypeId;
            updategriditemsSource();
            productcount.Text=GetCountTotal().ToString();
            // The "N" format adds group separators, so with two total digits 1234.5 is shown as
            // "1,234.50". Other handlers format this total with "0.00" instead.
            totalprice.Text=(Convert.ToDecimal(GetPriceTotal())).ToString("N"+DigitConfig.GetRountDigit(DigitType.Total));
             
        }
        /// <summary>
        /// 根据组装类型名称查找当前配置单的class对象
        /// </summary>
        /// <param name="name">组装类型名称</param>
        /// <returns>返回DiyStructName,组装类型实体对象.</returns>
        private DiyStructName GetDiyStruct(string name)
        {
            // An empty category falls back to "CPU", the category Initialize starts with.
            if(name.Equals(""))
            {
                name="CPU";
            }
            if(datagridname.ItemsSource==null)
                throw new System.InvalidOperationException();
            
            // Matches the row's category name case-insensitively. InvalidOperationException is
            // thrown when no rows are bound or no row has that name.
            foreach(DiyStructName diystruct in datagridname.ItemsSource)
            {
                if(diystruct.Diystructname.Equals(name,StringComparison.CurrentCultureIgnoreCase))
                {
                    return diystruct;
                }
            }
           throw new System.InvalidOperationException();
        }
        /// <summary>
        /// 计算此次配置单的商品总数量
        /// </summary>
        /// <returns>返回int,此次配置单的商品总数量.</returns>
        private int GetCountTotal()
        {
            // Sums Count over the bound view. Placeholder rows have a count of 0 and add nothing.
            int total=0;
            PagedCollectionView getcounttotal=(PagedCollectionView)datagridname.ItemsSource;
            for (int i = 0; i < getcounttotal.Count; i++)
            {
                DiyStructName diystruct=getcounttotal[i] as DiyStructName;
                total+= diystruct.Count;
            }
            return total;
        }
        /// <summary>
        /// 计算此次配置单的商品总金额
        /// </summary>
        /// <returns>返回Double,此次配置单的商品总金额.</returns>
        private double GetPriceTotal()
        {
            // Adds price times count for each row, skipping rows whose price is empty or "-". For
            // example, rows at 120.00 x 2 and 350.00 x 1 plus one "-" row give 590.
            double totals=0;
            PagedCollectionView getcounttotal=(PagedCollectionView)datagridname.ItemsSource;
            for (int i = 0; i < getcounttotal.Count; i++)
            {
                DiyStructName diystruct=getcounttotal[i] as DiyStructName;
                if(diystruct.Price.Equals("")||diystruct.Price=="-")
                    continue;
                totals+=Convert.ToDouble((Convert.ToDouble(diystruct.Price)*Convert.ToInt32(diystruct.Count)));
            }
            return totals;
        }
        private void Empty_Click(object sender, RoutedEventArgs e)
        {
            // With ifclear at "0", DiyStructNameBind reloads the blank template and keeps only the
            // bill code and checker of an edited sheet.
            ifclear="0";
            DiyStructNameBind();
            if(PageParams.Count!=0)
            {
            IndexOrderId.Text=(PageParams["billcode"]).ToString();
            checkename.Text=(PageParams["check"]).ToString();
            }
            Employee.Text="";
            Employee.Value="";
            comment.Text="";
            
        }
        private void printbutton_Click(object sender, RoutedEventArgs e)
        {
            // Each sheet row is copied into a HashObject keyed by property name. The list is
            // passed, with the totals and header fields, to the print action, which runs modally.
            List<IHashObject> printitems=new List<IHashObject>();
            var datatemp=datagridname.ItemsSource;
            for(int i=0;i<((PagedCollectionView)datatemp).Count;i++)
            {
                var item=((PagedCollectionView)datatemp)[i] as DiyStructName;
                IHashObject printhashobj=new HashObject();
                printhashobj["Diystructname"]=item.Diystructname;
                printhashobj["Name"]=item.Name;
                printhashobj["Price"]=item.Price;
                printhashobj["Count"]=item.Count;
                printhashobj["Typeid"]=item.Typeid;
                printhashobj["Comment"]=item.Comment;
                printitems.Add(printhashobj);
            }
            PageAction printaction=ObjectFactory.Create<PageAction>(typeof(PrintDiyConfigurationAction));
            printaction.PageParams["gridlist"]=printitems;
            printaction.PageParams["counttotal"]=productcount.Text;
            printaction.PageParams["pricetotal"]=totalprice.Text;
            printaction.PageParams["IndexOrderId"]=IndexOrderId.Text;
            printaction.PageParams["comment"]=comment.Text;
            printaction.PageParams["efullname"]=Employee.Text;
            printaction.PageParams["checke"]=checkename.Text;
            printaction.ExecuteModal();

        }
        /// <summary>
        /// The combo box's selected index is used directly as the row count: index 0 means 0 and
        /// index 3 means 3. Both totals are then recomputed.
        /// </summary>
        private void countentlistbox_DropDownClosed(object sender,EventArgs e)
        {
            var product=(DiyStructName)((ComboBox)sender).DataContext;
            if(product==null||sender==null)return ;
            product.Count=Convert.ToInt32((sender as ComboBox).SelectedIndex);
            updategriditemsSource();
            productcount.Text=GetCountTotal().ToString();
            totalprice.Text=(GetPriceTotal()).ToString("0.00");
            datagridname.UpdateLayout();
        }
        #region 保存当前配置单信息
        private void saveconfiguration_Click(object sender,RoutedEventArgs e)
        {
                
                // savecount is set to 1 after the save call returns. The reset in the save-success
                // callback sets it back to 0.
                saveconfigurations();

                savecount=1;
        }
        /// <summary>
        /// 保存之前检测当前数据是否合理
        /// </summary>
        private void checkedmessage()
        {
            // Each failed check goes to UIUtils.CheckError after moving focus to the offending
            // control.
            if(Employee.Text.Equals(""))
            {
                Employee.Focus();
                UIUtils.CheckError(true, "经手人不能为空");
            }
            // The service measures the comment's length in bytes. The message counts a Chinese
            // character as two, with 256 as the limit.
            if(Service.getbytelength(comment.Text)>256)
            {
                comment.Focus();
                UIUtils.CheckError(true, "说明长度过长,请重新输入，一个汉字是两个字符，最多256个字符");
            }
            Service.CheckEType((Employee.Value)+"",Employee.Text+"");
            // The checker is only validated for new sheets, and never for the user whose ID is
            // "00001".
            if(PageParams.Count==0&&!(UserInfo.UserID+"").Equals("00001"))
            Service.Checkchecker((UserInfo.UserID)+"",(checkename.Text));
            // Same character set as ClientSettings.EditFilterChars: percent, apostrophe and square
            // brackets.
            var checkregex=new Regex("[%'\\[\\]]");
            PagedCollectionView diystructcheck=(PagedCollectionView)datagridname.ItemsSource;
            foreach(DiyStructName diystruct in diystructcheck)
            {
                // Rows without a chosen product are skipped, so placeholder rows pass validation.
                if(diystruct.Ptypeid.Equals(""))
                {
                    continue;
                }
                Service.CheckPType(diystruct.Ptypeid,diystruct.Diystructname);
                if(PageParams.Count!=0)
                {
                    // When editing an existing sheet, the bill code is checked against the service
                    // once for every row that has a product.
                    Service.CheckIfdeleted((IndexOrderId.Text)+"");
                }
                if(Convert.ToInt32(diystruct.Count)==0)
                {
                    datagridname.Focus();
                    UIUtils.CheckError(true, diystruct.Diystructname+"商品数量为0,请选择"); 
                }
                if(!(diystruct.Comment+"").Equals("")&&checkregex.IsMatch(diystruct.Comment+""))
                {
                    datagridname.Focus();
                    UIUtils.CheckError(true, diystruct.Diystructname+"的备注信息有非法字符串，请重新输入");
                }
                // Encoding.Unicode is UTF-16 at two bytes per character here, so 126 ordinary
                // characters (252 bytes) exceed the 250-byte limit.
                if(System.Text.Encoding.Unicode.GetBytes(diystruct.Comment).Length > 250)
                {
                    this.datagridname.Focus();
                    UIUtils.CheckError(true, diystruct.Diystructname + "的备注信息不能超过250个字符。");
                }
            }
            if(!comment.Text.Equals("")&&checkregex.IsMatch(comment.Text))
            {
                 comment.Focus();
                 UIUtils.CheckError(true, "说明中有非法字符，请重新输入");
            }
        }
         /// <summary>
        /// 配置单保存方法
        /// </summary>
        /// <returns>返回1,保存成功；返回0，保存失败.</returns>
        private int saveconfigurations()
        {
            // Validation runs first, then an empty sheet (total quantity 0) is reported before
            // anything is sent.
            checkedmessage();
            if(Convert.ToInt32(productcount.Text)==0)
            {
                    datagridname.Focus();
                    UIUtils.CheckError(true, "您没有选择任何商品，不能保存"); 
            }
            IHashObject saveindexhashobj=new HashObject();
            saveindexhashobj["BillDate"]=SysData.CruDate;
            saveindexhashobj["TotalQty"]=productcount.Text;
            // The displayed total is parsed back and reformatted with two decimals.
            saveindexhashobj["TotalMoney"]=Convert.ToDouble(totalprice.Text).ToString("0.00");
            saveindexhashobj["Comment"]=comment.Text;
            saveindexhashobj["EtypeId"]=Employee.Value;
            saveindexhashobj["CheckId"]=UserInfo.UserID;
            saveindexhashobj["Counts"]=0;
            // The grid's bound view itself is sent, so the service receives the rows as they are
            // currently edited.
            saveindexhashobj["ItemsSource"]=datagridname.ItemsSource; 
            saveindexhashobj["IndexOrderId"]=((IndexOrderId.Text)+"");
            // A sheet opened with page parameters is saved as a modification. Otherwise it is
            // saved as a new sheet.
            saveindexhashobj["optype"]=PageParams.Count==0?"new":"modify"; //新建单据和修改的关键字
            var i= Service.SaveDiyConfigurationIndexandbill(saveindexhashobj);
            // A result of -1 means the bill code is already taken. The user can retry with a new
            // code from FindNewId or close the form. The method returns 1 before the user answers,
            // in both branches.
            if(i==-1)
            {
                 MessageBox.Confirm("单据编号重复，是否继续保存？是将自动修改编号，取消关闭窗口",delegate(bool close)
                                {
                                        if(close)
                                        {
                                            saveindexhashobj["IndexOrderId"]=Service.FindNewId();
                                            var id=Service.SaveDiyConfigurationIndexandbill(saveindexhashobj);
                                            if(id==1)
                                            {
                                                MessageBox.Show("保存成功！",delegate()
                                                {
                                                  // If the save was started from Form_Closing, the
                                                  // form closes. It then also resets itself to the CPU
                                                  // category and a blank sheet.
                                                  if(closeed)
                                                  {
                                                      ifclose = true;
                                                      Close();
                                                  }
                                                           savestructnameid.Text="CPU";
                                                           DiyBrandNameBind("CPU");
                                                           ProductBind("");
                                                           DiyStructNameBind();
                                                           comment.Text="";
                                                           savecount=0;
                                                });
                                                
                                            }
                                        }
                                        else
                                        {
                                            ifclose = true;
                                            Close();
                                        }
                                });
                return 1;
            }else
            {
              MessageBox.Show("保存成功！",delegate()
                                   {
                                     ifclear="0";
                                     // An edited sheet, or a save started from closing, closes the
                                     // form. A new sheet is instead reset for the next entry.
                                     if(PageParams.Count!=0||closeed)
                                     {
                                        ifclose = true;
                                        Close();
                                     }
                                     else
                                     {
                                        savestructnameid.Text="CPU";
                                        DiyBrandNameBind("CPU");
                                        ProductBind("");
                                        DiyStructNameBind();
                                        comment.Text="";
                                        savecount=0;
                                     }
                                  });
                return 1;
            }
        }
        #endregion 
        /// <summary>
        /// 执行判断textbox是否可用事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_GotFocus(object sender,RoutedEventArgs e)
        {
            // The remark text box is only editable when the selected sheet row has a product.
            if(!((DiyStructName)(datagridname.SelectedItem)).Ptypeid.Equals(""))
            {
                (sender as TextBox).IsEnabled=true;
            }
            else
            {
                (sender as TextBox).IsEnabled=false;
            }
        }
        private void updategriditemsSource()
        {
            // Setting the source to null and then back to the same collection makes the grid
            // regenerate its rows, so values changed on the row objects are redrawn.
            IEnumerable data1= datagridname.ItemsSource;
            datagridname.ItemsSource=null;
            datagridname.ItemsSource=data1;
 
 
        }
        /// <summary>
        /// 检查当前是否保存数据，是否关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_Closing(object sender,System.ComponentModel.CancelEventArgs e)
        {
           // Programmatic closes after a save or decline set ifclose first and pass straight
           // through.
           if(ifclose)return;
            // Prompts for new sheets, or for edited sheets that have not been cleared. A new sheet
            // with a total quantity of "0" closes without asking.
            if(PageParams.Count==0||!ifclear.Equals("0"))
            {
                if(productcount.Text.Equals("0")&& PageParams.Count==0)
                {
                    ((Form)sender).Close(true);
                    return ; 
                }
                // The close is cancelled while the three-button question is open. "Yes" saves
                // unless already saved, "No" closes, and "Cancel" keeps the form open.
                e.Cancel=true;
                string ask=string.Format("是否对当前配置单进行保存?");
                string [] askbutton= new string[] {"是","否","取消"};
                MessageBox.Ask(ask,askbutton,delegate(int result){
                if(result==0)
                { 
                    if(savecount==1)
                        {
                            ((Form)sender).Close(true);
                        }
                        else
                        {
                            // closeed tells the save-success callback to close the form once the
                            // save is confirmed.
                            closeed=true;
                            int saveresult=saveconfigurations();
                        }
                    }
                    else if(result==1)
                    {
                        ((Form)sender).Close(true);
                    }
                
                });

            }
        }
       
        private void countentlistbox_GotFocus(object sender,System.EventArgs e)
        {
            if(sender==null)return ;
            // Like TextBox_GotFocus, the count combo box is only enabled when the selected sheet
            // row has a product.
            if(!((DiyStructName)(datagridname.SelectedItem)).Ptypeid.Equals(""))
            {
                (sender as ComboBox).IsEnabled=true;
            }
            else
            {
                (sender as ComboBox).IsEnabled=false;
            }
        }

        private void TextBox_TextChanged(Object sender,TextChangedEventArgs e)
        {
            var checkregex=new Regex("[%'\\[\\]]");
            if((sender is TextBox))
            {
                // The typed remark is written straight into the bound row, so printing and saving
                // see it without a separate commit.
                var diystruct =(DiyStructName)((TextBox)sender).DataContext;
                if(diystruct == null)
                    return;
                diystruct.Comment=(((sender as TextBox).Text).ToString());
            }
            // The error is only raised when the text is longer than one character. "a%" is
            // flagged, while a lone "%" passes here and is caught by checkedmessage on save.
            UIUtils.CheckError(checkregex.IsMatch(((sender as TextBox).Text).ToString())&&((sender as TextBox).Text).ToString().Length>1,"备注中有非法字符，请重新输入");
        }
    }

}
