/*
 * Lets the user define or edit a custom data column on a voucher grid. The user picks a fetch
 * method (lowest sale price, latest discounted purchase price, recent sales, stock figures, or
 * employee receivables and payables). For each parameter slot the user then picks where its value
 * comes from, or how many days to look back. Form events cascade: BusyType rebuilds ParamList,
 * ParamList rebuilds ParamType or shows Days, and ParamType or Days writes into the shared
 * paramlist dictionary. On load in modify mode the stored column is fetched and its paramlist
 * restored. Confirm checks new names, serializes paramlist and saves through the service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using GraspControls;

namespace CarpaClient.Custom
{
    /// <summary>
    /// 可动态添加查询条件，动态替换查询参数
    /// </summary>
    public class AssitDataColEditorAction : PageAction<AssitDataColEditorForm, CarpaServer.Custom.Proxy.AssitDataColEditorServiceProxy>
    {
        /// <summary>
        /// Parameter slot to chosen value. Key 0 is warehouse, 1 is product or employee, 2 is
        /// recent days. For keys 0 and 1 the value is the ParamType option chosen; for key 2 it is
        /// the day count.
        /// </summary>
        public IDictionary<int, int> paramlist = new Dictionary<int, int>();
        /// <summary>
        /// When true, Form_Loaded loads the column named by showName, and BtnConfirm skips the name
        /// checks.
        /// </summary>
        public bool isModify = false;
        public int Vchtype;
        /// <summary>
        /// Host grid whose columns and form controls decide which warehouse and employee sources
        /// are offered.
        /// </summary>
        public XWGrid grid = new GraspGrid();
        /// <summary>
        /// "e" switches every list to employee mode and saves against "Grid2". Any other value uses
        /// goods mode and "Grid".
        /// </summary>
        public string type="p";  // p-商品d-单据e-职员
        /// <summary>
        /// Column name to load in modify mode. BtnConfirm declares its own local of the same name
        /// and reads the text box instead.
        /// </summary>
        public string showName;

        public AssitDataColEditorAction(AssitDataColEditorForm form) : base(form) { }
        public AssitDataColEditorAction() { }


        protected override AssitDataColEditorForm CreateForm()
        {
            return GamlReader.LoadForm<AssitDataColEditorForm>("Custom/AssitDataColEditor.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DoLoading(object sender, EventArgs e)
        {
            // InitPage runs before the handlers are attached, so filling BusyType triggers none of
            // them. InitPage must run only once, because Dictionary.Add throws on the keys it
            // already seeded.
            InitPage();
            Form.BusyType.Change += new EventHandler(BusyType_Change);
            Form.ParamList.Change += new EventHandler(ParamList_Change);
            Form.ParamType.Change += new EventHandler(ParamType_Change);
            Form.Days.Change += new EventHandler(Days_Change);
            Form.BtnConfirm.Click += new EventHandler(BtnConfirm_Click);
            Form.Loaded += new EventHandler(Form_Loaded);
        }

        //初始化页面
        public void InitPage()
        {
            // Goods mode offers fetch methods 0 to 2, plus 3 and 4 when a warehouse exists.
            // Employee mode offers only methods 5 to 8.
            if (type != "e")
            {
                //取数方式
                ListItem item1 = new ListItem();
                item1.Value = 0;
                item1.Text = "最低售价";
                Form.BusyType.Items.Add(item1);

                ListItem item2 = new ListItem();
                item2.Value = 1;
                item2.Text = "最近折后进价";
                Form.BusyType.Items.Add(item2);

                ListItem item3 = new ListItem();
                item3.Value = 2;
                item3.Text = "最近销量";
                Form.BusyType.Items.Add(item3);

                GraspXWSelectorEdit editor1 = grid.Form.FindControl<GraspXWSelectorEdit>("Ktype");
                GraspXWSelectorEdit editor2 = grid.Form.FindControl<GraspXWSelectorEdit>("Ktype2");

                bool existsHouse = (grid.FindColumn("ktypeid") != null);
                bool existsHouse2 = (grid.FindColumn("ktypeid2") != null);
                bool inHouseVisible = (editor1 != null && editor1.IsVisible);
                bool outHouseVisible = (editor2 != null && editor2.IsVisible);
                // Stock-based methods are offered only if the grid has a ktypeid or ktypeid2
                // column, or a visible Ktype or Ktype2 editor.
                if (existsHouse || existsHouse2 || inHouseVisible || outHouseVisible) //有仓库
                {
                    ListItem item4 = new ListItem();
                    item4.Value = 3;
                    item4.Text = "虚拟库存";
                    Form.BusyType.Items.Add(item4);

                    ListItem item5 = new ListItem();
                    item5.Value = 4;
                    item5.Text = "库存余量";
                    Form.BusyType.Items.Add(item5);
                }
            }
            else
            {
                ListItem item1 = new ListItem();
                item1.Value = 5;
                item1.Text = "职员应收";
                Form.BusyType.Items.Add(item1);

                ListItem item2 = new ListItem();
                item2.Value = 6;
                item2.Text = "职员应付";
                Form.BusyType.Items.Add(item2);

                ListItem item3 = new ListItem();
                item3.Value = 7;
                item3.Text = "职员预收";
                Form.BusyType.Items.Add(item3);

                ListItem item4 = new ListItem();
                item4.Value = 8;
                item4.Text = "职员预付";
                Form.BusyType.Items.Add(item4);

            }
            // Seeds all three slots with 0. Later writes use the indexer, and the cascade reads
            // paramlist[0..2] without checking that the keys exist.
            paramlist.Add(0, 0);
            paramlist.Add(1, 0);
            paramlist.Add(2, 0);
        }
        void Days_Change(object sender, EventArgs e)
        {
            // Stores the day count in whichever slot ParamList currently selects; Days is shown
            // only for slot 2.
            paramlist[int.Parse(Form.ParamList.Value.ToString())] = int.Parse(Form.Days.Value.ToString());
        }

        void ParamType_Change(object sender, EventArgs e)
        {
            // Skips the write when ParamType holds no value, for example while Days is shown
            // instead.
            if (Form.ParamType.Value != null)
            {
                paramlist[int.Parse(Form.ParamList.Value.ToString())] = int.Parse(Form.ParamType.Value.ToString());
            }
        }
        void Form_Loaded(object sender, EventArgs e)
        {
            // The first call builds ParamList and ParamType for the current fetch method.
            BusyType_Change(null, null);//取数方式触发
            if (isModify)
            {
                // Fetches the stored definition of this column for the matching grid; only the
                // first row is used.
                IList list = Service.QueryBusinessColumn(Vchtype, (type != "e" ? "Grid" : "Grid2"), showName);

                if (list != null && list.Count > 0)
                {
                    IHashObject obj = (IHashObject)list[0];
                    Form.ShowName.Text = showName;
                    Form.ShowName.IsEnabled = false;
                    Form.BusyType.Value = obj.GetValue<int>("busytype", 0);
                    Form.ParamList.SelectedIndex = 0;
                    // Restored after BusyType is set, so the next BusyType_Change reads these
                    // values back into the controls.
                    SetParamlist(obj.GetValue<string>("paramlist", ""));
                }
            }
            // Runs again so the lists reflect the restored busytype and paramlist. In a new column
            // this simply repeats the first pass.
            BusyType_Change(null, null);//取数方式触发
        }

        //取数方式触发
        void BusyType_Change(Object sender, EventArgs e)
        {
            int busytype = (int)Form.BusyType.Value; //取数方式
            // Cleared before refilling, so switching fetch method never keeps options from the
            // previous one. Each ListItem value is a paramlist key.
            Form.ParamList.Items.Clear();
            Form.ParamList.RefreshItems();
            if (type != "e")
            {
                // Methods 0 and 1 need only the product. Method 2 adds recent days. Methods 3 and
                // 4 need warehouse and product. Other values leave ParamList empty.
                switch (busytype)
                {
                    //最低售价、最近折后进价
                    case 0:
                    case 1:
                        ListItem item12 = new ListItem();
                        item12.Value = 1;
                        item12.Text = "商品";
                        Form.ParamList.Items.Add(item12);
                        break;
                    //最近销量
                    case 2:
                        ListItem item1 = new ListItem();
                        item1.Value = 1;
                        item1.Text = "商品";
                        Form.ParamList.Items.Add(item1);

                        ListItem item2 = new ListItem();
                        item2.Value = 2;
                        item2.Text = "最近天数";
                        Form.ParamList.Items.Add(item2);
                        break;
                    //计算库存余量、虚拟库存
                    case 3:
                    case 4:
                        ListItem item3 = new ListItem();
                        item3.Value = 0;
                        item3.Text = "仓库";
                        Form.ParamList.Items.Add(item3);

                        ListItem item4 = new ListItem();
                        item4.Value = 1;
                        item4.Text = "商品";
                        Form.ParamList.Items.Add(item4);
                        break;
                    default:
                        break;
                }
            }
            else //职员
            {
                ListItem item1 = new ListItem();
                item1.Value = 1;
                item1.Text = "职员";
                Form.ParamList.Items.Add(item1);

                ListItem item2 = new ListItem();
                item2.Value = 2;
                item2.Text = "最近天数";
                Form.ParamList.Items.Add(item2);

            }
            Form.ParamList.RefreshItems();
            Form.ParamList.SelectedIndex = 0;
            // Called directly so ParamType reflects the first parameter even when setting
            // SelectedIndex fires no Change.
            ParamList_Change(null, null);//参数类型触发
        }
        //参数类型触发
        void ParamList_Change(object sender, EventArgs e)
        {
            // Reads the selected slot key, which decides the controls shown and the paramlist
            // entry used.
            int paramListIndex = (int)Form.ParamList.Value;//0-仓库1-商品2-最近天数
            Form.ParamType.Items.Clear();
            Form.ParamType.Text = null;
            switch (paramListIndex)
            {
                //仓库
                case 0:
                    GraspXWSelectorEdit editor1 = grid.Form.FindControl<GraspXWSelectorEdit>("Ktype");
                    GraspXWSelectorEdit editor2 = grid.Form.FindControl<GraspXWSelectorEdit>("Ktype2");

                    bool existsHouse = (grid.FindColumn("ktypeid") != null);
                    bool existsHouse2 = (grid.FindColumn("ktypeid2") != null);
                    bool inHouseVisible = (editor1 != null && editor1.IsVisible);
                    bool outHouseVisible = (editor2 != null && editor2.IsVisible);
                    Form.ParamType.IsVisible = true;
                    Form.Days.IsVisible = false;
                    // Warehouse sources: 0 is the table column, 1 is the Ktype editor, 2 is the
                    // Ktype2 editor. Each is offered only if it exists on the host grid.
                    if (existsHouse || existsHouse2)
                    {
                        ListItem item1 = new ListItem();
                        item1.Value = 0;
                        item1.Text = "表";
                        Form.ParamType.Items.Add(item1);
                    }
                    if (inHouseVisible)
                    {
                        ListItem item2 = new ListItem();
                        item2.Value = 1;
                        item2.Text = editor1.Label;
                        Form.ParamType.Items.Add(item2);
                    }
                    if (outHouseVisible)
                    {
                        ListItem item3 = new ListItem();
                        item3.Value = 2;
                        item3.Text = editor2.Label;
                        Form.ParamType.Items.Add(item3);
                    }
                    // Reselects the stored source. If it is no longer offered (say paramlist[0] is
                    // 2 but Ktype2 is hidden), the check below falls back to index 0.
                    Form.ParamType.Value = paramlist[0];
                    break;
                //商品
                case 1:
                    if (type != "e")
                    {
                        Form.ParamType.IsVisible = true;
                        Form.Days.IsVisible = false;
                        ListItem item21 = new ListItem();
                        item21.Value = 0;
                        item21.Text = "表";
                        Form.ParamType.Items.Add(item21);
                        Form.ParamType.Value = paramlist[1];
                    }
                    else
                    {
                        // In employee mode slot 1 offers the table column, plus the Etype editor
                        // when it is visible.
                        GraspXWSelectorEdit estuff = grid.Form.FindControl<GraspXWSelectorEdit>("Etype");
                        bool estuffDisplay = (estuff != null && estuff.IsVisible);
                        Form.ParamType.IsVisible = true;
                        Form.Days.IsVisible = false;
                        ListItem item21 = new ListItem();
                        item21.Value = 0;
                        item21.Text = "表";
                        Form.ParamType.Items.Add(item21);
                        if (estuffDisplay)
                        {
                            ListItem item22 = new ListItem();
                            item22.Value = 1;
                            item22.Text = estuff.Label;
                            Form.ParamType.Items.Add(item22);
                        }
                        Form.ParamType.Value = paramlist[1];
                    }
                    break;
                //最近天数
                case 2:
                    // Slot 2 swaps the source list for the Days input, preset from paramlist[2].
                    Form.ParamType.IsVisible = false;
                    Form.Days.IsVisible = true;
                    Form.Days.Value = paramlist[2];
                    break;
                default:
                    break;
            }
            if (Form.ParamType.SelectedIndex == -1)
            {
                Form.ParamType.SelectedIndex = 0;
            }
            // Writes the final selection back into paramlist. A fallback to index 0 above
            // therefore replaces the stored source.
            ParamType_Change(null, null);
        }

        void BtnConfirm_Click(object sender, EventArgs e)
        {
            string showName = Form.ShowName.Text.Trim();
            // Name checks run only for new columns, since in modify mode the name box is disabled.
            if (!isModify)
            {
                if (showName == "")
                {
                    Form.ShowName.Focus(true);
                    UIUtils.CheckError(true, "字段名称不能为空");
                }
                double t = 0;
                // Rejects names that parse as numbers, such as "12" or "3.5".
                if (Double.TryParse(showName, out t))
                {
                    Form.ShowName.Focus(true);
                    UIUtils.CheckError(true, "字段名称，不能为数值！");
                }
                if (this.HaveSpecialChar(showName))
                {
                    Form.ShowName.Focus(true);
                    UIUtils.CheckError(true, "字段名称，不能包含特殊符号，如括号，百分号等。");
                }
                // Rejects a name equal to any existing column caption or data field of the host
                // grid.
                foreach (Column cnf in grid.Columns)  //校验字段是否是配置字段与之対应
                {
                    if (cnf.Caption == showName || cnf.DataField == showName)
                    {
                        Form.ShowName.Focus(true);
                        UIUtils.CheckError(true, "该数据集字段名称和系统配置重复，请重新输入");
                    }
                }
            }

            IHashObject pageParams = new HashObject();
            // Tells the service whether to add a column (0) or update one (1).
            pageParams["ismodify"] = isModify ? 1 : 0;//新增
            pageParams["vchtype"] = Vchtype;
            pageParams["showname"] = showName;
            pageParams["gridname"] = type != "e" ? "Grid" : "Grid2";
            pageParams["busytype"] = Form.BusyType.Value;
            pageParams["paramlist"] = GetParamlist();
            pageParams["datatime"] = DateTime.Now;
            pageParams["operatorid"] = UserInfo.UserID;
            // Also copies the values into the page parameters before the asynchronous save.
            pageParams.CopyTo(PageParams);
            Service.AddBusinessColumn(pageParams, delegate(int result)
            {
                // A result of -1 is reported as a duplicate name. Form.DoOk is reached only after
                // this check.
                UIUtils.CheckError(result == -1, "该数据集字段名称和系统配置重复，请重新输入");
                Form.DoOk();
            });
        }

        /// <summary>
        /// Serializes paramlist as comma-separated key:value pairs. With slots 0, 1, 2 holding 1,
        /// 0, 30 it returns "0:1,1:0,2:30". The trailing comma is trimmed, and an empty dictionary
        /// gives "".
        /// </summary>
        public string GetParamlist()
        {
            StringBuilder sb = new StringBuilder();
            foreach (int key in paramlist.Keys)
            {
                sb.Append(key);
                sb.Append(":");
                sb.Append(paramlist[key]);
                sb.Append(",");
            }
            return sb.ToString().TrimEnd(',');
        }

        /// <summary>
        /// Inverse of GetParamlist. Every comma-separated item must be two integers joined by a
        /// colon. Each pair overwrites or adds its key; keys absent from the string keep their
        /// values.
        /// </summary>
        public void SetParamlist(string param)
        {
            string[] paramArr1 = param.Split(',');
            foreach (string paramItem in paramArr1)
            {
                string[] paramItemArr = paramItem.Split(':');
                paramlist[int.Parse(paramItemArr[0])] = int.Parse(paramItemArr[1]);
            }
        }

        /// <summary>
        /// Returns true at the first match among "%", "(", ")", ";" and the two-character sequence
        /// of two single quotes. A lone single quote does not match.
        /// </summary>
        public bool HaveSpecialChar(string showName)
        {
            bool isTrue = false;
            string[] strChar = new string[] { "%", "(", ")","''",";" };

            for (int i = 0; i < strChar.Length; i++)
            {
                isTrue = showName.Contains(strChar[i]);
                if (isTrue)
                    break;
            }
            return isTrue;
        }

    }
}
