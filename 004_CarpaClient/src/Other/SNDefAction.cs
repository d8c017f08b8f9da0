/*
 * Edits the pattern used to number each bill type, then previews and saves it. The pattern is ten
 * dropdown segments on the form, cdFirst to cdTenth, where token segments in the 1st, 3rd, 5th,
 * 7th and 9th places alternate with separator segments in the 2nd to 10th places, plus an optional
 * machine number. Loading runs Initialize, then SetLoad, IniBillhead and GetSNFormat, which splits
 * the stored pattern on carriage returns into the dropdowns and calls MakeSample for the preview.
 * Any edit rebuilds the preview through MakeSample and GetVchSN and enables saveSNDef, whose
 * enabled state serves as the unsaved-changes flag read by DoBilltypeClick and FormClosing. Saving
 * runs SaveDate, SaveDataAll and DoAfterSaveData, which reloads the bill type or closes the form.
 */
using System;
using System.Windows;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaServer.Other.Proxy;
using System.Text.RegularExpressions;

namespace CarpaClient.Other
{
    public class SNDefAction: PageAction<SNDefForm, SNDefServiceProxy>
    {
        #region 成员变量

        /// <summary>
        /// Value of the bill type currently selected in billType, used by loads, saves and
        /// DoSetNumberZero; it starts as "0" and Initialize sets it to "11".
        /// </summary>
        private string FVchType;
        /// <summary>
        /// Bill type whose pattern the dropdowns currently show. When the user switches types with
        /// unsaved edits, OnConfirmClosed saves under this type rather than the newly selected
        /// FVchType, then sets both to the same value.
        /// </summary>
        private string FOldVchType;
        // 当前客户端的macAddress
        private string macValue;
        /// <summary>
        /// Built-in tokens for the token segments: column 1 holds the token text and column 0 a
        /// position label. GetSNFormat treats a stored segment as built-in when it equals a column
        /// 1 entry and otherwise adds it as a custom item. MonthChange translates these tokens for
        /// the preview.
        /// </summary>
        private string[,] listItems = new string[31, 2] {
            {"2","c"},                      //系统默认 
            {"3","d"},
            {"4","dd"},
            {"5","ddd"},
            {"6","dddd"},
            {"7","ddddd"},
            {"8","dddddd"},
            {"9","m"},
            {"10","mm"},
            {"11","mmm"},                    
            {"12","mmmm"},
            {"13","yy"},
            {"14","yyyy"},
            {"15","h"},
            {"16","hh"},
            {"17","n"},
            {"18","nn"},
            {"19","s"},
            {"20","ss"},
            {"21","z"},
            {"22","zzz"},
            {"23","t"},
            {"24","tt"},
            {"25","am/pm"},
            {"26","a/p"},            
            {"27","ampm"},
            {"28","[00]"},
            {"29","[000]"},
            {"30","[0000]"},
            {"31","[00000]"},
            {"32","制单人编号"}};   //第一个参数值表示onNode节点的索引值，用来定位。         
        /// <summary>
        /// Built-in separators and quoted literals for the separator segments, matched against
        /// stored segments the same way as listItems. The double quotes keep the words literal when
        /// the pattern is later used as a DateTime format string.
        /// </summary>
        private string[,] listItemd = new string[8, 2] {
            {"1","\"年\""},
            {"2","\"月\""},
            {"3","\"日\""},
            {"4","\"上午\""},
            {"5","\"下午\""},
            {"6","-"},
            {"7","/"},
            {"8",":"}};   //第一个参数值表示onNode节点的索引值，用来定位。           

        #endregion 成员变量

        #region 构造函数
        /// <summary>
        /// Both constructors start with type "0" and an empty MAC value; Initialize sets the real
        /// type and address.
        /// </summary>
        public SNDefAction(SNDefForm form)
            : base(form)
        {
            FVchType = "0";
            FOldVchType = "0";
            macValue = string.Empty;
        }
        public SNDefAction()
        {
            this.FVchType = "0";
            this.FOldVchType = "0";
            macValue = string.Empty;
        }
        #endregion 构造函数

        #region 公共方法
        protected override SNDefForm CreateForm()
        {
            return GamlReader.LoadForm<SNDefForm>("Other/SNDef.gaml");
        }
        #endregion 公共方法

        #region 重载基类的方法

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The MAC address is kept for the life of the page: it keys the machine number lookups
            // in Initialize and SetSysCon and is sent with every save.
            macValue = AppUtilsClient.MacAddress.ToString();         //获取客户端Mac地址
            // With the machine number option on, the stored number is fetched first and the
            // pattern is loaded only inside that callback, so the preview built by GetSNFormat
            // includes the number; otherwise the pattern loads straight away.
            if (Form.addPcNumber.IsChecked)
                Service.GetComputerID(macValue, (result) =>
                {
                    Form.pcNumber.Text = result;
                    Form.pcNumber.IsEnabled = Form.addPcNumber.IsChecked;
                    SetLoad("11", 0);
                });
            else
                SetLoad("11", 0);
            // Type "11" is the one just requested from SetLoad, so FVchType and FOldVchType agree
            // before the first switch.
            FVchType = "11";
            FOldVchType = FVchType;
            // This runs before the asynchronous load finishes; GetSNFormat disables the button
            // again after its own MakeSample call, which would otherwise leave it enabled.
            Form.saveSNDef.IsEnabled = false; 
            Common.BusinessComm.WriteLog(Form.Title, "设置", "",0);
            // Each Initialize call adds another subscription, so the handler runs once per call
            // for every change.
            Form.pcNumber.TextChanged += new EventHandler(pcNumber_TextChanged);
        }

        /// <summary>
        /// Limits a machine number made only of CJK ideographs (U+4E00 to U+9FFF) to its first
        /// character. A trimmed text of two such characters is cut to one and focus returns to the
        /// box. Mixed text, such as a digit followed by an ideograph, fails the whole-string match
        /// and is left as typed.
        /// </summary>
        void pcNumber_TextChanged(object sender, EventArgs e)
        { 
            string pcNumber = Form.pcNumber.Text.Trim();
            Regex rex = new Regex(@"^[\u4E00-\u9FFF]+$");
            if (rex.IsMatch(pcNumber) && pcNumber.Length > 1)
            {
                Form.pcNumber.Text = pcNumber.Substring(0,1);
                this.Form.pcNumber.FocusForTest();
            } 
        }

        /// <summary>
        /// Mode 0 is the first load: it inserts the default head item into the token dropdowns and
        /// fetches the stored pattern. Any other mode replaces that head item with the bill type's
        /// own head from the service, and IniBillhead then fetches the pattern itself inside its
        /// callback.
        /// </summary>
        public void SetLoad(string Vchtype, int mode)
        {
            //初始化start
            if (mode == 0)
            {
                //单据部分自定义下拉框初始值
                IniBillhead(0, Vchtype);
                GetSNFormat(Vchtype);
            }
            else
                IniBillhead(1,Vchtype);                    //已经设过编码规则
        }
        /// <summary>
        /// 初始化单据类型
        /// </summary>
        public void IniBillhead(int mode,string Vchtype)
        {
            // One ListItem instance is shared by all five token dropdowns as their first entry;
            // GetSNFormat compares stored segments with entry 0 of cdFirst to recognise the head.
            ListItem item = new ListItem();                     //声明一个项
            item.Value = 1;
            if(mode==0){
            //额外设置一个销售的自定义项，名称为默认编号的名称
            item.Text = "\"XS\""; 
            this.Form.cdFirst.Items.Insert(0, item);
            this.Form.cdThird.Items.Insert(0, item);
            this.Form.cdFifth.Items.Insert(0, item);
            this.Form.cdSeventh.Items.Insert(0, item);
            this.Form.cdNinth.Items.Insert(0, item);
            }
            else{
                // Precondition: an earlier mode 0 call must have put the head item at entry 0,
                // because entry 0 of each token dropdown is removed here without any check.
                Service.GetBillHead(Vchtype, (numberhead) =>
                {
                    item.Text = numberhead;         
                    //先把“XS”删除，再把“销售”插入，保证“XS”始终插在第一位
                    this.Form.cdFirst.Items.RemoveAt(0);
                    this.Form.cdThird.Items.RemoveAt(0);
                    this.Form.cdFifth.Items.RemoveAt(0);
                    this.Form.cdSeventh.Items.RemoveAt(0);
                    this.Form.cdNinth.Items.RemoveAt(0);

                    this.Form.cdFirst.Items.Insert(0, item);
                    this.Form.cdThird.Items.Insert(0, item);
                    this.Form.cdFifth.Items.Insert(0, item);
                    this.Form.cdSeventh.Items.Insert(0, item);
                    this.Form.cdNinth.Items.Insert(0, item);
                    // The pattern is fetched only after the new head is in place, because
                    // GetSNFormat matches the first segment against entry 0 of cdFirst.
                    this.GetSNFormat(Vchtype);
                });
            }
        }

        /// <summary>
        /// 获得单据类型的编码格式
        /// </summary>
        public void GetSNFormat(string vchtype)
        {
            // Applies a stored pattern to the ten dropdowns. Piece n of the carriage-return list
            // goes to the n-th dropdown: even pieces (0, 2 ... 8) fill token dropdowns and odd
            // pieces (1, 3 ... 9) fill separator dropdowns. Pieces after the tenth match no case
            // and are ignored. A piece that is not a built-in entry becomes a custom item in the
            // dropdown's last slot, replacing any custom item left from an earlier type.
            Service.GetSNFormat(vchtype, (SNformat) =>
            {
                int count = 0;
                bool flag = false;
                // Example: "\"XS\"\r-\ryyyy\r-\rABC" splits into five pieces. Piece 0 matches the
                // head item if it reads "\"XS\"", and piece 2 "yyyy" matches listItems. Piece 4
                // "ABC" matches neither, so cdFifth gets a custom ABC item. Dropdowns after the
                // last piece keep their current values.
                string[] resultary = Regex.Split(SNformat, "\r", RegexOptions.IgnoreCase);
                
                foreach (string result in resultary)
                {
                    flag = false;     
                    // Even pieces are token segments, checked against the head item and then
                    // listItems; flag is reset for every piece so a match never carries over.
                    if (count % 2 == 0)             //偶数
                    {
                        if (this.Form.cdFirst.Items[0].Text == result)
                            flag = true;
                        else
                        {
                            for (int i = 0; i < 31; i++)
                            {
                                if (listItems[i, 1] == result)
                                {
                                    flag = true;
                                    break;
                                }
                            }
                        }
                        //当 “result”已存在时，就让编号用这个，否则重新添加一个自定义的 
                        if (flag)
                        {
                            // A token dropdown holding 33 items has a custom entry at index 32. It
                            // is dropped even when a built-in value is chosen, so a custom value
                            // from a previously shown type does not linger.
                            switch (count)
                            {
                                case 0:
                                    if (this.Form.cdFirst.ItemCount == 33)
                                        this.Form.cdFirst.Items.RemoveAt(32);
                                    this.Form.cdFirst.Text = result;
                                    break;
                                case 2:
                                    if (this.Form.cdThird.ItemCount == 33)
                                        this.Form.cdThird.Items.RemoveAt(32);
                                    this.Form.cdThird.Text = result;
                                    break;
                                case 4:
                                    if (this.Form.cdFifth.ItemCount == 33)
                                        this.Form.cdFifth.Items.RemoveAt(32);
                                    this.Form.cdFifth.Text = result;
                                    break;
                                case 6:
                                    if (this.Form.cdSeventh.ItemCount == 33)
                                        this.Form.cdSeventh.Items.RemoveAt(32);
                                    this.Form.cdSeventh.Text = result;
                                    break;
                                case 8:
                                    if (this.Form.cdNinth.ItemCount == 33)
                                        this.Form.cdNinth.Items.RemoveAt(32);
                                    this.Form.cdNinth.Text = result;
                                    break;
                            }
                        }
                        else
                        {
                            //"result"是自定义值
                            ListItem item = new ListItem();
                            // Custom token items get Value 1, like the head item; custom
                            // separators below get Value 0.
                            item.Value = 1;
                            item.Text = result;
                            switch (count)
                            {
                                case 0:
                                    if (this.Form.cdFirst.ItemCount == 33)
                                        this.Form.cdFirst.Items.RemoveAt(32);
                                    // With the removal above, a dropdown that starts with 32 items
                                    // ends with 33, and the custom entry is last.
                                    this.Form.cdFirst.Items.Insert(32, item);    

                                    this.Form.cdFirst.Text = result;
                                    break;
                                case 2:
                                    if (this.Form.cdThird.ItemCount == 33)
                                        this.Form.cdThird.Items.RemoveAt(32);
                                    this.Form.cdThird.Items.Insert(32, item);
                                    this.Form.cdThird.Text = result;
                                    break;
                                case 4:
                                    if (this.Form.cdFifth.ItemCount == 33)
                                        this.Form.cdFifth.Items.RemoveAt(32);
                                    this.Form.cdFifth.Items.Insert(32, item);
                                    this.Form.cdFifth.Text = result;
                                    break;
                                case 6:
                                    if (this.Form.cdSeventh.ItemCount == 33)
                                        this.Form.cdSeventh.Items.RemoveAt(32);
                                    this.Form.cdSeventh.Items.Insert(32, item);
                                    this.Form.cdSeventh.Text = result;
                                    break;
                                case 8:
                                    if (this.Form.cdNinth.ItemCount == 33)
                                        this.Form.cdNinth.Items.RemoveAt(32);
                                    this.Form.cdNinth.Items.Insert(32, item);
                                    this.Form.cdNinth.Text = result;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Odd pieces are separator segments, checked only against listItemd; the
                        // head item plays no part here.
                        for (int i = 0; i < 8; i++)
                        {
                            if (listItemd[i, 1] == result)
                            {
                                flag = true;
                                break;
                            }
                        }
                        //当 “result”已存在时，就让编号用这个，否则重新添加一个自定义的 
                            if (flag)
                            {
                                switch (count)
                                {
                                    case 1:
                                        // Separator dropdowns follow the same rule with 9 items:
                                        // index 8 is the custom slot, cleared before a built-in
                                        // value is shown.
                                        if (this.Form.cdSecond.ItemCount == 9)
                                            this.Form.cdSecond.Items.RemoveAt(8);
                                        this.Form.cdSecond.Text = result;
                                        break;
                                    case 3:
                                        if (this.Form.cdFourth.ItemCount == 9)
                                            this.Form.cdFourth.Items.RemoveAt(8);
                                        this.Form.cdFourth.Text = result;
                                        break;
                                    case 5:
                                        if (this.Form.cdSixth.ItemCount == 9)
                                            this.Form.cdSixth.Items.RemoveAt(8);
                                        this.Form.cdSixth.Text = result;
                                        break;
                                    case 7:
                                        if (this.Form.cdEighth.ItemCount == 9)
                                            this.Form.cdEighth.Items.RemoveAt(8);
                                        this.Form.cdEighth.Text = result;
                                        break;
                                    case 9:
                                        if (this.Form.cdTenth.ItemCount == 9)
                                            this.Form.cdTenth.Items.RemoveAt(8);
                                        this.Form.cdTenth.Text = result;
                                        break;
                                }
                            }
                            else
                            { 
                                //"result"是自定义值
                                ListItem item = new ListItem();
                                item.Value = 0;
                                item.Text = result;
                                switch (count)
                                {
                                    case 1:
                                        if (this.Form.cdSecond.ItemCount == 9)
                                            this.Form.cdSecond.Items.RemoveAt(8);
                                        this.Form.cdSecond.Items.Insert(8, item);
                                        this.Form.cdSecond.Text = result;
                                        break;
                                    case 3:
                                        if (this.Form.cdFourth.ItemCount == 9)
                                            this.Form.cdFourth.Items.RemoveAt(8);
                                        this.Form.cdFourth.Items.Insert(8, item);
                                        this.Form.cdFourth.Text = result;
                                        break;
                                    case 5:
                                        if (this.Form.cdSixth.ItemCount == 9)
                                            this.Form.cdSixth.Items.RemoveAt(8);
                                        this.Form.cdSixth.Items.Insert(8, item);
                                        this.Form.cdSixth.Text = result;
                                        break;
                                    case 7:
                                        if (this.Form.cdEighth.ItemCount == 9)
                                            this.Form.cdEighth.Items.RemoveAt(8);
                                        this.Form.cdEighth.Items.Insert(8, item);
                                        this.Form.cdEighth.Text = result;
                                        break;
                                    case 9:
                                        if (this.Form.cdTenth.ItemCount == 9)
                                            this.Form.cdTenth.Items.RemoveAt(8);
                                        this.Form.cdTenth.Items.Insert(8, item);
                                        this.Form.cdTenth.Text = result;
                                        break;
                                }
                            }
                        }
                    // Every piece is counted, empty ones included, because Regex.Split keeps empty
                    // strings between adjacent carriage returns; each position therefore stays
                    // tied to its dropdown even when a segment is blank.
                    count++;
                }
                this.MakeSample();
                // MakeSample enables the save button, so it is disabled again here: a freshly
                // loaded pattern counts as unchanged.
                Form.saveSNDef.IsEnabled = false;
            });
        }

        /// <summary>
        /// 查询下拉框
        /// </summary>
        internal void DoFindClick(object sender, EventArgs e)
        {
            // Searches billType for the next item whose text contains the search word, starting
            // just after the current selection and wrapping round. For 5 items with item 3
            // selected, item 4 is tried first, then items 0 to 3; with no selection (-1) all items
            // are tried from 0. A hit selects the item and runs DoBilltypeClick, so finding acts
            // like clicking the type. An empty word does nothing.
            int currenIndex = 0;
            int Index = 0;
            int count = 0, i = 0;
            string word;
            word = this.Form.located.Text; 
            if (word != "")
            {  
                count = this.Form.billType.ItemCount;   //如果单据类型的个数是0，则不作处理
                currenIndex = this.Form.billType.SelectedIndex;
                if (count == currenIndex)       //当前选中的项目是最后一项，则跳到第一项
                    Index = 0;
                else
                    Index = currenIndex + 1;
                //从当前位置开始匹配第一个符合查询条件的值
                for (int j = Index; j < count; j++)
                {
                    if (this.Form.billType.Items[j].Text.Contains(word))
                    {
                        this.Form.billType.SelectedIndex = j;
                        this.DoBilltypeClick(sender, e);
                        i = 1;
                        break;
                    }
                }
                //没找到符合条件的，再从第一个开始查找
                if (i == 0)
                {
                    // The second pass covers the items before the start point, the current
                    // selection included, so a word that matches only the current item selects it
                    // again.
                    for (int j = 0; j < Index; j++)
                    {
                        if (this.Form.billType.Items[j].Text.Contains(word))
                        {
                            this.Form.billType.SelectedIndex = j;
                            this.DoBilltypeClick(sender, e);
                            i = 1;
                            break;
                        }
                    }
                    //如果还没找到，就用提示框提示
                    if (i == 0)
                    {
                        Galbenia.Windows.Common.MessageBox.Show("没有找到满足条件的记录！");
                    }
                }
            }
        }

        #endregion 重载基类的方法

        internal void DoAddPcNameChange(object sender, EventArgs e)
        {
            // Checking the option enables the machine number box; clearing it also wipes the
            // number and rebuilds the preview without it. Either way the page is marked unsaved.
            if (Form.addPcNumber.IsChecked)
            {
                Form.pcNumber.IsEnabled = true;
                Form.cdZero.Text = "-";
            }
            else
            {
                Form.pcNumber.IsEnabled = false;
                Form.pcNumber.Text = "";
                Form.cdZero.Text = "";
                this.MakeSample();
            }
            Form.saveSNDef.IsEnabled = true;

        }

        internal void DoBilltypeClick(object sender, EventArgs e)
        {
            // An item must be selected here, since the index goes straight into Items.
            int index = Form.billType.SelectedIndex;
            FVchType = Form.billType.Items[index].Value.ToString();
            // Kept in PageParams so SetSysCon can restore the selection after a declined or failed
            // save.
            this.PageParams["selectedIndex"] = index;
            // An enabled save button means the shown pattern has unsaved edits. The user is first
            // asked to save them under FOldVchType, and OnConfirmClosed loads the new type
            // afterwards. Otherwise the new type's head and pattern load at once.
            if (Form.saveSNDef.IsEnabled)
            {
                SaveOneBillDef();
            }
            else
            {
                //如果更改了“单据类型”，那么就要获取该“单据类型”的编码定义
                SetLoad(FVchType, 1);
                FOldVchType = FVchType;
            }
            // This runs immediately, before the confirmation is answered; every answer path then
            // reloads a pattern, which ends with the button disabled again.
            Form.saveSNDef.IsEnabled = false;
        }

        internal void DoPcNameKeyDown(object sender, EventArgs e)
        {
                // Deferred through the dispatcher so the text is read after the pressed key has
                // been applied.
                Form.Dispatcher.BeginInvoke(
                () =>
                {
                    // A key press marks the page unsaved only while the machine number is shorter
                    // than three characters.
                    if (Form.pcNumber.Text.Length < 3)
                        Form.saveSNDef.IsEnabled = true;
                    Form.pcNumber.Text = Form.pcNumber.Text.Trim();
                    MakeSample();
                }
            );
        }

        internal void DoSaveSNDefClick(object sender, EventArgs e)
        {
            //获取当前编号形式
            GraspMessageBox.Confirm("保存当前单据的编号样式吗？", (onOK) =>
                {
                    if (!onOK)
                        return;
                    // The "billchange" mode reloads the pattern on success and restores the stored
                    // settings on failure, both through DoAfterSaveData.
                    SaveDate(FVchType, false, "billchange");// false为只保存当前单据
                });
        }

        //保存自动编号设置
        internal void DoCKVCHAutoClick(object sender, EventArgs e)
        {
            int index = 0;
            //获取信息
            if (Form.ckVCHAuto.IsChecked)
            {
                index = 1;
            }
            else
            {
                index = 0;
            }
            // System setting 13 receives the checkbox state as a boolean.
            SysCon.SetSysCon(13, index == 1);
        }

        /// <summary>
        /// Called when switching bill types with unsaved edits; OnConfirmClosed handles the answer.
        /// </summary>
        public void SaveOneBillDef()
        {
            //单据类型修改前询问是否保存上一个单据类型的编号样式
            GraspMessageBox.Confirm("保存当前单据的编号样式吗？", OnConfirmClosed);
        }
        /// <summary>
        /// 点击确定触发的事件
        /// </summary>
        /// <param name="onOk"></param>
        private void OnConfirmClosed(bool onOK)
        {
            // Yes saves under FOldVchType, the type the edits were made for, because FVchType
            // already holds the newly selected type; on success SaveDate then loads FVchType.
            if (onOK)
            {
                SaveDate(FOldVchType, false, "billchange");// false为只保存当前单据
            }
            else
            {
                // No discards the edits: SetSysCon reloads the stored settings and the selected
                // type's pattern.
                SetSysCon();
                Form.saveSNDef.IsEnabled = false;         
            }
            // Set after either answer so that the next switch treats the newly selected type as
            // the one on screen.
            FOldVchType = FVchType;
        }
        /// <summary>
        /// 获取单据类型的编码格式
        /// </summary>
        private void SetSysCon()
        {
            // Reloads the stored system settings into the form, restores the billType selection
            // kept in PageParams (index 0 if none), and loads the pattern of FVchType. When SNLEX4
            // is 0, the machine number is cleared and locked. Otherwise the stored number for this
            // MAC address is fetched first, so the preview includes it.
            Service.GetSysCon(
                (resultobj) =>
                {
                    Form.DataSource = resultobj;
                    if (resultobj.GetValue<int>("SNLEX4") == 0)
                    {
                        Form.pcNumber.Text = string.Empty;
                        Form.pcNumber.IsEnabled = false;
                        Form.billType.SelectedIndex = this.PageParams.GetValue<int>("selectedIndex", 0);
                        SetLoad(FVchType, 1);
                    }
                    else
                    {
                        Service.GetComputerID(macValue, (result) =>
                        {
                            Form.pcNumber.Text = result;
                            Form.pcNumber.IsEnabled = Form.addPcNumber.IsChecked;
                            Form.billType.SelectedIndex = this.PageParams.GetValue<int>("selectedIndex", 0);
                            SetLoad(FVchType, 1);
                        });
                    }
                }
            );
        }

        internal void DoSNLEX1Chang(object sender, EventArgs e)
        {
            Form.saveSNDef.IsEnabled = true;
        }

        internal void DoSNLEX2Chang(object sender, EventArgs e)
        {
            Form.saveSNDef.IsEnabled = true;
        }

        internal void DoSNLEX3Chang(object sender, EventArgs e)
        {
            Form.saveSNDef.IsEnabled = true;
        }

        /// <summary>
        /// 观察实例（示例一、二、… … 五就是5个实例）：
        /// 1.了解更多帮助系统>操作向导>启用编码流程>观察实例
        /// 新建商品保存后，产生的编码： accp.xs-2012-02-06-00001
        /// 新建商品保存后，产生的编码： 1234.xs-2012-02-06-00001
        /// 新建商品保存后，产生的编码： 1234.xs-2012.02.06
        /// 新建商品保存后，产生的编码： 1234.xs.2012.02.06
        /// 新建商品保存后，产生的编码： 1234.xs.2012-02-06
        /// </summary>
        public void setRuleFromDemo(int demoType, object sender, EventArgs e)
        {
            // Each preset fills cdZero and the dropdowns from cdSecond to cdNinth; cdFirst and
            // cdTenth keep their current values. Presets 1 to 4 turn the machine number off and
            // preset 5 turns it on. A demoType outside 1 to 5 changes nothing but still runs the
            // call at the end.
            switch (demoType)
            {
                case 1:
                    Form.addPcNumber.IsChecked = false;
                    Form.cdZero.Text = "";      
                    Form.cdSecond.Text = "-";   
                    Form.cdThird.Text = "yyyy";
                    Form.cdFourth.Text = "-";   
                    Form.cdFifth.Text = "mm";     
                    Form.cdSixth.Text = "-";   
                    Form.cdSeventh.Text = "dd";                 
                    Form.cdEighth.Text = "-";   
                    Form.cdNinth.Text = "[00000]";      
                    break;
                case 2:
                    Form.addPcNumber.IsChecked = false;
                    Form.cdZero.Text = "";       
                    Form.cdSecond.Text = "-";   
                    Form.cdThird.Text = "yyyy";
                    Form.cdFourth.Text = "-";   
                    Form.cdFifth.Text = "";     
                    Form.cdSixth.Text = "";   
                    Form.cdSeventh.Text = "";                 
                    Form.cdEighth.Text = "";   
                    Form.cdNinth.Text = "[00000]";      
                    break;
                case 3:
                    Form.addPcNumber.IsChecked = false;
                    Form.cdZero.Text = "";       
                    Form.cdSecond.Text = "-";   
                    Form.cdThird.Text = "";
                    Form.cdFourth.Text = "";   
                    Form.cdFifth.Text = "mm";     
                    Form.cdSixth.Text = "-";   
                    Form.cdSeventh.Text = "dd";                 
                    Form.cdEighth.Text = "-";   
                    Form.cdNinth.Text = "[00000]";          
                    break;
                case 4:
                    Form.addPcNumber.IsChecked = false;
                    Form.cdZero.Text = "";       
                    Form.cdSecond.Text = "-";   
                    Form.cdThird.Text = "yyyy";
                    Form.cdFourth.Text = "";   
                    Form.cdFifth.Text = "mm";     
                    Form.cdSixth.Text = "";   
                    Form.cdSeventh.Text = "dd";                 
                    Form.cdEighth.Text = "-";   
                    Form.cdNinth.Text = "[00000]";                   
                    break;
                case 5:
                    Form.addPcNumber.IsChecked = true;
                    Form.cdZero.Text = "-";       
                    Form.cdSecond.Text = "-";   
                    Form.cdThird.Text = "yyyy";
                    Form.cdFourth.Text = "-";   
                    Form.cdFifth.Text = "mm";     
                    Form.cdSixth.Text = "-";   
                    Form.cdSeventh.Text = "dd";                 
                    Form.cdEighth.Text = "-";   
                    Form.cdNinth.Text = "[00000]";      
                    break;

            }
            // Applies the machine number state set above; this marks the page unsaved and, with
            // the option off, rebuilds the preview.
            this.DoAddPcNameChange(sender, e);
        }

        internal void DoDropDownEditChange(object sender, EventArgs e)
        {
            this.MakeSample();
        }

        internal void DoDropDownEditKeyDown(object sender, EventArgs e)
        {
             // The preview is rebuilt only after the key has reached the dropdown's text.
             Form.Dispatcher.BeginInvoke(
             new Action(
                () =>
                {
                    this.MakeSample();
                }
            ));
            // The cast requires e to be a keyboard event argument, so this handler works only on
            // key events.
            if (((System.Windows.Input.KeyEventArgs)e).Key.ToString() != "Escape")
                Form.saveSNDef.IsEnabled = true;
        }

        /// <summary>
        /// 保存编码规则
        /// </summary>
        /// <param name="sender">
        /// 传入Button控件的值
        /// </param>
        /// <param name="Vchtype">
        /// 传入每张单据的值
        /// </param>
        /// <param name="FbsetAllBill">
        /// FbsetAllBill=true则修改所有单据
        ///FbsetAllBill=false则修改当前单据Vchtype=FVchType
        /// </param>
        public bool SaveDate(string Vchtype, bool FbsetAllBill, string saveMode)
        {
            int cmpID = 0;
            string ComputerID = "", szSN="";
            // lblsample holds the rendered sample number, so the 40-character limit applies to the
            // sample, not the raw pattern. The failure path still runs DoAfterSaveData so that a
            // bill type switch restores the stored settings.
            if (Form.lblsample.Text.Length > 40)
            {
                GraspMessageBox.Show("序列号长度不能大于40！");
                DoAfterSaveData(saveMode, false);
                return false;
            }
            // With the machine number option on, an empty number blocks the save; otherwise the
            // number is checked with the service against this MAC address.
            if (Form.addPcNumber.IsChecked)
            {
                if (Form.pcNumber.Text.Trim() == "")
                {
                    GraspMessageBox.Show("保存失败，请输入机器号再保存！");
                    Form.pcNumber.Focus(true);
                    DoAfterSaveData(saveMode, false);
                    return false;
                }
                IHashObject resultObj = Service.CheckComputerID(0, macValue, Form.pcNumber.Text);
                // An @success of 0 asks whether to save anyway. The save then continues only
                // inside the confirmation callback, and SaveDate returns true at once, before the
                // answer arrives, so the return value does not show whether anything was stored.
                if ((int)(resultObj.GetValue<int>("@success")) == 0)
                {
                    string msg = "该机器编号已存在，建议重新输入，是否要继续保存？";
                    GraspMessageBox.Confirm(msg,
                        (onOK) =>
                        {
                            if (!onOK)
                            {
                                DoAfterSaveData(saveMode, false);
                                return;
                            }
                            else
                            {
                                // The machine number is saved under the id returned by the check,
                                // and the id returned by SaveComputerID is the one SaveDataAll
                                // sends with the settings.
                                cmpID = resultObj.GetValue<int>("@cmpid");
                                IHashObject resultCmpID = Service.SaveComputerID(1, cmpID, Form.pcNumber.Text);
                                cmpID = resultCmpID.GetValue<int>("@cmpid");
                                ComputerID = Form.pcNumber.Text;
                                szSN = this.SetSN(0);
                                SaveDataAll(Vchtype, FbsetAllBill, ref szSN, saveMode, cmpID);
                            }
                        }
                    );
                    return true;
                }
                else
                {
                    cmpID = resultObj.GetValue<int>("@cmpid");
                    IHashObject resultCmpID = Service.SaveComputerID(1, cmpID, Form.pcNumber.Text);
                    cmpID = resultCmpID.GetValue<int>("@cmpid");
                    ComputerID = Form.pcNumber.Text;
                    szSN = this.SetSN(0);
                }
            }
            else
            {
                // Without a machine number, cmpID stays 0.
                ComputerID = "";
                szSN = this.SetSN(0);
            }
            return SaveDataAll(Vchtype, FbsetAllBill, ref szSN, saveMode, cmpID);
        }

        /// <summary>
        /// Writes the pattern and the general numbering settings. With FbsetAllBill, every bill
        /// type except Vchtype gets the shown segments 2 to 10 (SetSN mode 1) behind its own stored
        /// first segment, so each type keeps its own head. SaveAllDate passes "0", so every type
        /// whose value is not "0" is rewritten. Without FbsetAllBill, only Vchtype gets the szSN
        /// built by SaveDate.
        /// </summary>
        private bool SaveDataAll(string Vchtype, bool FbsetAllBill,ref string szSN, string saveMode,int cmpID)
        {
            if (FbsetAllBill)
            {
                for (int i = 0; i < Form.billType.ItemCount; i++)
                {
                    string item = Form.billType.Items[i].Value.ToString();
                    if (item != Vchtype)
                    {
                        szSN = this.SetSN(1);
                        string szSNformat = Service.GetSNFormat1(item);
                        string[] resultary = Regex.Split(szSNformat, "\r", RegexOptions.IgnoreCase);
                        // Example: a type stored as "\"AB\"\r..." keeps "\"AB\"" and receives the
                        // shown segments after it, giving "\"AB\"\r-\ryyyy..." when cdSecond is
                        // "-" and cdThird is "yyyy".
                        szSN = resultary[0] + "\r" + szSN;
                        IHashObject dbthead = new HashObject();
                        dbthead["mode"] = "USNF";
                        dbthead["sn"] = szSN;
                        dbthead["vchtype"] = item;
                        dbthead["result"] = 0;
                        Service.SaveSNFormat(dbthead);
                    }
                }
            }
            else
            {
                IHashObject dbthead = new HashObject();
                dbthead["mode"] = "USNF";
                dbthead["sn"] = szSN;
                dbthead["vchtype"] = Vchtype;
                dbthead["result"] = 0;
                Service.SaveSNFormat(dbthead);
            }
            // Each setting is a name and value pair: the dropdown values are converted to int and
            // the checkboxes to 1 or 0.
            IList arguments = new List<IHashObject>();
            IHashObject obj = new HashObject();
            obj["szname"] = "SNLex1";
            obj["szvalue"] = Convert.ToInt32(Form.defBillNumType.Value); ;
            arguments.Add(obj);

            obj = new HashObject();
            obj["szname"] = "SNLex2";
            obj["szvalue"] = Convert.ToInt32(Form.defBillNumValid.Value);
            arguments.Add(obj);

            obj = new HashObject();
            obj["szname"] = "SNLex3";
            obj["szvalue"] = Convert.ToInt32(Form.defBillNumDate.Value);
            arguments.Add(obj);

            obj = new HashObject();
            obj["szname"] = "SNLex4";
            obj["szvalue"] = Form.addPcNumber.IsChecked ? 1 : 0;
            arguments.Add(obj);


            obj = new HashObject();
            obj["szname"] = "snlex2_nonerepeat";
            obj["szvalue"] = Form.SnLex2_NoneRepeat.IsChecked ? 1 : 0;
            arguments.Add(obj);


            // The machine number details are sent with the settings; cmpID is 0 when no machine
            // number is used.
            IHashObject pars = new HashObject();
            pars["CmpID"] = cmpID;
            pars["MacAdress"] = macValue;
            pars["ComputerID"] = Form.pcNumber.Text;

            // The completion callback is empty; the steps below run after the call returns, not
            // inside its callback.
            Service.SaveSysValue(
                    arguments,
                    pars,
                    () =>
                    {
                        
                    }
                );
            MakeSample();
            Form.saveSNDef.IsEnabled = false;
            // Reports success, which either reloads FVchType or closes the form, depending on
            // saveMode.
            DoAfterSaveData(saveMode, true);
            return true;
        }

        /// <summary>
        /// Finishes a save according to saveMode. "close" closes the form on success and keeps it
        /// open on failure. "billchange" reloads the selected type on success; on failure,
        /// SetSysCon restores the stored settings and selection. Any other mode, such as the empty
        /// one from SaveAllDate, does nothing.
        /// </summary>
        private void DoAfterSaveData(string saveMode, bool flag)
        {
            if (flag){
                switch (saveMode)
                {
                    case "close":
                        Form.Close();
                        break;
                    case "billchange":
                        SetLoad(FVchType, 1);
                        break;
                }
            }else{
                switch (saveMode)
                {

                    case "close":
                        break;
                    case "billchange":
                        SetSysCon();
                        break;
                }
            }
        
        }

        internal void SaveAllDate(object sender, EventArgs e)
        {
            GraspMessageBox.Confirm("确定要把当前编号样式应用到所有单据吗？",
                (onOK) =>
                {
                    // Applies to all types through SaveDate with type "0" and an empty save mode,
                    // so nothing is reloaded afterwards.
                    if (!onOK)
                        return;
                    //单据类型修改前询问是否保存上一个单据类型的编号样式,true为保存所有单据    
                    SaveDate("0", true, string.Empty);
                });
        }

        /// <summary>
        /// 获取序列号组成
        /// </summary>
        /// <returns></returns>
        public string SetSN(int mode)
        {
            // Joins the segment texts with carriage returns in the order GetSNFormat splits them,
            // so a saved pattern loads back into the same dropdowns. Mode 0 starts with cdFirst;
            // mode 1 leaves it out so SaveDataAll can prepend each type's own head. Example:
            // "\"XS\"", "-", "yyyy", "-", "mm", "-", "dd", "-", "[00000]" and an empty cdTenth
            // give "\"XS\"\r-\ryyyy\r-\rmm\r-\rdd\r-\r[00000]\r".
            string szSN = "";
            if (mode == 0)
            {
                szSN = Form.cdFirst.Text;//规则定义
                szSN= szSN+ "\r" + Form.cdSecond.Text;
            }
            else if (mode == 1)
            {
                szSN = Form.cdSecond.Text;//规则定义
            }

            // With a mode other than 0 or 1, the result starts here with a leading carriage
            // return.
            szSN = szSN + "\r" + Form.cdThird.Text;
            szSN = szSN + "\r" + Form.cdFourth.Text;
            szSN = szSN + "\r" + Form.cdFifth.Text;
            szSN = szSN + "\r" + Form.cdSixth.Text;
            szSN = szSN + "\r" + Form.cdSeventh.Text;
            szSN = szSN + "\r" + Form.cdEighth.Text;
            szSN = szSN + "\r" + Form.cdNinth.Text;
            szSN = szSN + "\r" + Form.cdTenth.Text;

            return szSN;
        }
        /// <summary>
        /// 设置单据类型默认值为零，以便于下次从0开始编号
        /// </summary>
        internal void DoSetNumberZero(object sender, EventArgs e)
        {
            // FVchType must hold a number, because Convert.ToInt32 throws on other text; a type of
            // 0 or below does nothing.
            int i = Convert.ToInt32(FVchType);
            if (i > 0)
            {
                GraspMessageBox.Confirm("将全部单据的编号计数器设置为“0”，确定要继续吗？",
                    (onOK) =>
                    {
                        if (!onOK)
                            return;

                        // The request carries type 0 rather than FVchType, matching the
                        // confirmation text, which covers every bill type; afterwards the SNMax
                        // system value is set to "0".
                        IHashObject dbthead = new HashObject();
                        dbthead["mode"] = "USM";
                        dbthead["sn"] = "";
                        dbthead["vchtype"] = 0;
                        dbthead["result"] = "";
                        Service.SaveSNFormat(dbthead);
                        IHashObject iho = new HashObject();
                        iho["name"] = "SNMax";
                        iho["value"] = "0";
                        Service.SaveSysData(iho, () =>
                        {
                        });
                    }
                );

            }
        }

        /// <summary>
        /// 生成实例
        /// </summary>
        public void MakeSample()
        {
            // Builds the same carriage-return list as SetSN, but each token segment is first
            // translated by MonthChange into a .NET date format piece. The list is then rendered
            // through GetVchSN with counter 0 into lblsample. With the machine number on, the
            // number goes first in double quotes, followed by "-", so the DateTime formatter
            // copies it literally.
            string strSample = "";
            if (Form.addPcNumber.IsChecked)
            {
                strSample = '\"' + Form.pcNumber.Text + '\"';
                strSample = strSample + "\r" + "-";
                strSample = strSample + "\r" + MonthChange(Form.cdFirst.Text);
            }
            else
            {
                strSample = MonthChange(Form.cdFirst.Text);//规则定义
            }
            strSample = strSample + "\r" + Form.cdSecond.Text;
            strSample = strSample + "\r" + MonthChange(Form.cdThird.Text);
            strSample = strSample + "\r" + Form.cdFourth.Text;
            strSample = strSample + "\r" + MonthChange(Form.cdFifth.Text);
            strSample = strSample + "\r" + Form.cdSixth.Text;
            strSample = strSample + "\r" + MonthChange(Form.cdSeventh.Text);
            strSample = strSample + "\r" + Form.cdEighth.Text;
            strSample = strSample + "\r" + MonthChange(Form.cdNinth.Text);
            strSample = strSample + "\r" + Form.cdTenth.Text; 

            Form.lblsample.Text = GetVchSN(0, strSample);  
            Form.pcNum.Text = Form.pcNumber.Text;
            // Every preview rebuild marks the page unsaved; loaders that call MakeSample disable
            // the button again afterwards.
            Form.saveSNDef.IsEnabled = true;
        }

        /// <summary>
        /// 月份转换
        /// </summary>
        /// 
        public string MonthChange(string  Month)
        {
            string Month1 = "";
            // Translates a token from listItems into a .NET custom DateTime format piece or into
            // fixed text. Month and hour tokens are upper-cased ("mm" becomes "MM"), "n" and "nn"
            // become minute specifiers, and "z" and "zzz" become milliseconds. Some tokens are
            // replaced at once by the current time as text. Anything else, such as "yyyy", "d" or
            // "[00000]", passes through unchanged.
            switch (Month)
            {
                case "c":
                    Month1 = DateTime.Now.ToString();
                    break;
                case "dddddd":
                case "ddddd":
                    Month1 = DateTime.Now.ToString("yyyy-MM-dd");
                    break;
                case "m":
                case "mm":
                case "mmm":
                case "mmmm":
                case "h":
                case "hh":
                    Month1 = Month.ToUpper(); ;
                    break;
                case "n":
                    Month1 = "m";
                    break;
                case "nn":
                    Month1 = "mm";
                    break;
                case "z":
                case "zzz":
                    Month1 = "fff";
                    break;
                case "t":
                    Month1 = DateTime.Now.ToString("HH:mm");
                    break;
                case "tt":
                    Month1 = DateTime.Now.ToString("HH:mm:ss");
                    break;
                // Morning and afternoon are written as "a*" and "p*" because a bare "m" would be
                // read as minutes by the formatter; GetVchSN formats first and then turns "*" into
                // "m", giving "am" or "pm".
                case "am/pm":
                    string tt = DateTime.Now.ToString("tt");
                    if (tt == "上午"){
                        Month1 = "a*";
                    } else {
                        Month1 = "p*";
                     }
                    break;
                // Compares the short time text with a one-character literal, yielding "a" on a
                // match and "p" otherwise.
                case "a/p":
                    string ampm= DateTime.Now.ToString("t");
                    if (ampm == "上")
                    {
                        Month1 = "a";
                    }
                    else
                    {
                        Month1 = "p";
                    }
                    break;
                // "tt" is the formatter's AM/PM designator specifier for the current culture.
                case "ampm":
                    Month1 = "tt";
                    break;
                // The token becomes the current user's code, so the preview shows the real value.
                case "制单人编号":
                    Month1 = UserInfo.UserCode;
                    break;
                default:
                    Month1 = Month;
                    break;
            }
            return Month1;
        }
        //获取格式序列
        //User function to create a SN formatted output string, but not include the part specified by the [*]
        public string GetVchSN(int nSN, string szFMT)
        {
            // Renders a segment list as a sample number: the carriage returns are removed, the
            // rest is used as a custom DateTime format for the current time, and a bracketed
            // numeric format is then filled with nSN + 1. Example: "\"XS\"-[00000]" formats to
            // "XS-[00000]"; the brackets sit at 3 and 9, and the inner "00000" formats 1 as
            // "00001", giving "XS-00001".
            string szResult = szFMT.Replace("\r", "");
            // Turning every "h" into "H" makes hour specifiers use the 24-hour clock.
            szResult = szResult.Replace("h", "H");

            //讲义要求“”要成对出现
            Regex rex = new Regex("\"");
            MatchCollection mc = rex.Matches(szResult);
            int iMatchCount = mc.Count;
            // An odd number of double quotes would leave a literal open in the format string, so
            // one closing quote is appended; "\"XS" becomes "\"XS\"".
            if (iMatchCount % 2 != 0)
            {
                szResult = szResult + "\"";
            }
 
            string format = string.Empty;
            // A format of just "-" is skipped: .NET reads a one-character format string as a
            // standard format specifier, "-" is not one, and ToString would throw. The sample is
            // empty instead.
            if (szResult != "-")
            {
                format = DateTime.Now.ToString(szResult);
            }
            string sn = format;
            // Only a "[" after the first character is handled; the counter format is the text
            // between the first "[" and the first "]".
            int nStart = format.IndexOf("[");
            int nRight=0;
            if (nStart > 0)
            {
                nRight = format.IndexOf("]");
                if ((nRight) > 0)
                {
                    nSN = nSN + 1;
                    sn = format.Substring(0, nStart) + nSN.ToString(format.Substring(nStart + 1, nRight - nStart - 1)) + format.Substring(nRight + 1, format.Length - nRight - 1);
                }
            }
            else
            {
                sn = format;
            }
            // The user-code token is substituted after formatting, and only when it is found after
            // position 0.
            nStart = sn.IndexOf("制单人编号");
            if (nStart > 0)
            {
                sn = sn.Replace("制单人编号", UserInfo.UserCode);
            }

            // Runs after formatting, so the "a*" and "p*" placeholders become "am" and "pm"
            // without the formatter ever seeing an "m".
            sn = sn.Replace("*", "m");

            return sn;
        }



        /// <summary>
        /// The five demo buttons load presets 1 to 5 of setRuleFromDemo.
        /// </summary>
        internal void DoDemoOneClick(object sender, EventArgs e)
        {
            this.setRuleFromDemo(1, sender, e);
        }

        internal void DoDemoTwoClick(object sender, EventArgs e)
        {
            this.setRuleFromDemo(2, sender, e);
        }

        internal void DoDemoThreeClick(object sender, EventArgs e)
        {
            this.setRuleFromDemo(3, sender, e);
        }

        internal void DoDemoFourClick(object sender, EventArgs e)
        {
            this.setRuleFromDemo(4, sender, e);
        }

        internal void DoDemoFiveClick(object sender, EventArgs e)
        {
            this.setRuleFromDemo(5, sender, e);
        }


        internal void DoHelpClick(object sender, EventArgs e)
        {
            HelpOcx help = new HelpOcx();
            help.UseHelpChm(Form.Title.ToString());
        }

        internal void FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is always cancelled first. The form is then closed explicitly with
            // Close(true) when nothing is unsaved or the user declines, or by DoAfterSaveData
            // after a successful save; a failed save leaves the form open.
            e.Cancel = true;
            if (!Form.saveSNDef.IsEnabled)
            {
                Form.Close(true);//用于关闭当前页面时不检查是否有未保存的数据
                return;
            }
            GraspMessageBox.Confirm("保存当前单据的编号样式吗？",
                (onOK) =>
                {
                    if (!onOK)
                    {
                        Form.Close(true);
                        return;
                    }
                    SaveDate(FVchType, false, "close");
                }
            );
        }

        internal void DoCloseClick(object sender, EventArgs e)
        {
            Form.DoCancel();
        }

        //返回编号一直递增（不从零重新计数）
        internal void DoNonoRepeatClick(object sender, EventArgs e)
        {
            // SaveDataAll saves this checkbox as snlex2_nonerepeat; here it only marks the page
            // unsaved.
            Form.saveSNDef.IsEnabled = true;
        }
    }
}
