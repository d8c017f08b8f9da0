/*
 * Turns configuration records for user-defined extra fields into edit controls, lays them out in a
 * form's "CustomFields" panel, and then moves focus between them, checks them, reads and writes
 * their values and passes them to print reports. Each field control is named
 * BASICINFO_ControlName_PRE plus a 1-based slot number, so AddBsfControls must run first: the
 * later helpers find controls by scanning slots 1 to BASICINFO_COUNT, and the key handlers parse
 * the slot back out of the name. The GetDsfDetail and LoadCustomDetails pair does the same job for
 * detail-grid columns "xw_dsf1" to "xw_dsf10". A second group fills the header panels of
 * GoodsBasePageForm with display controls whose text comes from server stored procedures, through
 * the shared static webService proxy, or from cached base info. The last helpers decide whether
 * formula columns keep values the user typed.
 */
using CarpaServer.Custom.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using GraspControls;
using CarpaClient;
using System.Json;
using System.Windows.Input;
using System.Windows.Browser;
using CarpaServer.Common.Proxy;
using CarpaClient.Bill;


namespace CarpaClient.Custom
{
    public class CustomHelper
    {
        /// <summary>
        /// Every field control created here is named with this prefix followed by its slot, for
        /// example "xw_bsf3" for slot 3. The handlers remove exactly this many leading characters
        /// and int.Parse the rest, so any change to the prefix changes how every name is parsed.
        /// </summary>
        public const string BASICINFO_ControlName_PRE = "xw_bsf";
        /// <summary>
        /// Upper bound of the 1-based slot scans in every loop below. TNumText also has ten
        /// entries, so a controlname whose slot is above ten makes GetFieldLabName index past the
        /// end of that list.
        /// </summary>
        public const int BASICINFO_COUNT = 10;//默认10个业务属性

        /// <summary>
        /// Lower bound for ids of user-created basic types. IsSelfBasicType compares with strict
        /// bounds, so this value itself does not count as a user-created type.
        /// </summary>
        public const int SELFBASICTYPEGROUPIDBEIGN = 100000;//自定义类型起始Id
        /// <summary>
        /// Upper bound for ids of user-created basic types. It is also excluded by the strict
        /// comparison, so the accepted ids run from 100001 to 189999.
        /// </summary>
        public const int SELFBASICTYPEGROUPIDEND = 190000;//自定义类型结束Id

        /// <summary>
        /// A single proxy shared by GetBusinessParam and the Get...ExData methods. It is created
        /// once, when the class is first used, and is then reused for every header lookup.
        /// </summary>
        private static CarpaServer.Bill.Proxy.BillWebServiceProxy webService = new CarpaServer.Bill.Proxy.BillWebServiceProxy();

        /// <summary>
        /// A public and mutable static list, so a change made by any caller is seen by every other
        /// user of the class.
        /// </summary>
        public static IList<string> TBasicType = new List<string> { "btNo", "btAtype", "btPtype", "btBtype", "btEtype", "btKtype", "btDtype", "btRtype", "btVchType", "btMtype", "btZtype", "btNType"
            , "btCtype", "btFtype", "btFMtype", "btStype", "btPPType", "btKWType", "btAll" };

        /// <summary>
        /// Numeral words used in default field labels. They are read as TNumText[slot - 1], so slot
        /// 1 takes the first entry and slot 10 takes the last.
        /// </summary>
        public static IList<string> TNumText = new List<string> { "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };

        /// <summary>
        /// Builds a new dictionary on every read, so its content always reflects the system flags
        /// at the moment of the call. The keys are the same data-type ids that GetTypeName maps to
        /// selector prefixes.
        /// </summary>
        public static Dictionary<int, string> TFieldDataTypeText
        {
            get
            {
                Dictionary<int, string> dictionary = new Dictionary<int, string>();
                dictionary.Add(1, "科目");
                dictionary.Add(2, "商品");
                dictionary.Add(3, "单位");
                dictionary.Add(4, "职员");
                dictionary.Add(5, "仓库");
                dictionary.Add(6, "部门");
                dictionary.Add(7, "地区");
                dictionary.Add(8, "单据类型");
                dictionary.Add(10, "账外库存业务类型");
                // With finance enabled, entry 1 is relabelled to tell it apart from the
                // accounting-subject entry 13, and entries 13 to 15 are added.
                if (CarpaClient.SysData.FINANCE)
                {
                    dictionary[1] = "科目（业务）";//启用财务后则科目类型存在两种则进行区别
                    dictionary.Add(13, "会计科目");
                    dictionary.Add(14, "凭证摘要");
                    dictionary.Add(15, "结算方式");
                }
                // Entry 17 exists only when the SysBillDist flag is set. Entry 22 exists only when
                // FixedMode equals 1.
                if (CarpaClient.SysCon.SysBillDist)
                {
                    dictionary.Add(17, "装车信息");
                }
                if (CarpaClient.SysData.FixedMode == 1)
                {
                    dictionary.Add(22, "固定资产原始卡片");
                }
                dictionary.Add(23, "品牌");
                // The label for entry 24 comes from SysData at run time. If it is blank,
                // GetDataTypeDataSource later drops the entry because of its whitespace check.
                if (CarpaClient.SysData.TraDevVersion == 4)
                {
                    dictionary.Add(24, CarpaClient.SysData.KwTypeName);
                }
                return dictionary;
            }
        }

        /// <summary>
        /// Strict range test. For example, 100001 returns true, while 100000, 190000 and 0 return
        /// false.
        /// </summary>
        public static bool IsSelfBasicType(int basicType)
        {
            return (basicType > SELFBASICTYPEGROUPIDBEIGN && basicType < SELFBASICTYPEGROUPIDEND);
        }

        /// <summary>
        /// Builds a field's label. It takes bsfcaption when that is non-empty; otherwise it joins
        /// the mode word, a fixed word and the slot's numeral. For example, with mode "P",
        /// controlname "xw_bsf3" and an empty caption, it uses TNumText[2]. An unknown mode gives
        /// an empty mode word. With needCut set, only the tail of the name is kept.
        /// </summary>
        public static string GetFieldLabName(string mode, IHashObject obj, bool needCut = true)
        {
            string dsfModeLabelText=string.Empty;

            switch(mode)
            {
                case "P":
                    dsfModeLabelText="商品";
                    break;
                case "B":
                    dsfModeLabelText="单位";
                    break;
                case "E":
                    dsfModeLabelText="职员";
                    break;
                case "K":
                    dsfModeLabelText="仓库";
                    break;
                case "D":
                    dsfModeLabelText="部门";
                    break;
                case "R":
                    dsfModeLabelText="地区";
                    break;
            }

            // A caption from the record, when present, replaces the generated default name.
            string excelName = obj.GetValue("bsfcaption", string.Empty);
            string controlNameIndex = obj.GetValue<string>("controlname", string.Empty);
            // The first six characters of controlname are removed whatever they are, and the rest
            // must parse as an integer from 1 to 10. A shorter string, non-digits, or a slot
            // outside that range makes this line throw.
            string defaultName = dsfModeLabelText + "自定义" + TNumText[int.Parse(controlNameIndex.Remove(0, BASICINFO_ControlName_PRE.Length)) - 1];//excel base_design表里字段名命名规则
            string name = string.IsNullOrEmpty(excelName) ? defaultName : excelName;//优先读取excel中的名称  
            if (needCut)
            {
                // Product mode keeps at most 4 characters and every other mode keeps 6. The start
                // of the name is removed, so the end is kept. For example, an 8-character name in
                // mode "B" keeps its last 6 characters.
                int lenCut = mode == "P" ? 4 : 6;
                if (name.Length > lenCut) name = name.Remove(0, name.Length - lenCut);//调整长度
            }            
            
            // The asterisk is added after the cut, so a required field shows up to 5 or 7
            // characters. CheckBsfInput and SetBsfPrintData rely on the asterisk in Tag.
            if (obj.GetValue("must", false)) name += "*";
            return name;   
        }

        /// <summary>
        /// Rebuilds the "CustomFields" panel from field records. The panel is cleared and hidden
        /// first, and it stays that way for an empty list. Otherwise the fields are placed in rows
        /// of Max_Txt_Count cells. For example, 7 records with Max_Txt_Count 3 give rows of 3, 3
        /// and 1. Max_Txt_Count must be positive, because both the row count and the cell width
        /// divide by it.
        /// </summary>
        public static void AddBsfControls(Form form, IList list, string mode, int Max_Txt_Count, double width)
        {
            form.FindControl<VPanel>("CustomFields").Items.Clear();
            form.FindControl<VPanel>("CustomFields").IsVisible = false;

            // Clearing and hiding happen before this return, so calling with an empty list also
            // removes fields left from an earlier call.
            if (list.Count == 0) return;

            // 20 is taken off the panel width before it is divided into equal cells.
            double contorlWidth = form.FindControl<VPanel>("CustomFields").Width - 20;

            VSpacer lineSpacer = new VSpacer();
            lineSpacer.Height = 2;
            form.FindControl<VPanel>("CustomFields").Items.Add(lineSpacer);

            // Ceiling division: one extra row for a partial remainder. For example, 7 / 3 gives 2,
            // and the remainder 1 makes it 3 rows.
            int panelCount = list.Count / Max_Txt_Count;
            if (list.Count % Max_Txt_Count != 0) panelCount++;

            for (int i = 0; i < panelCount; i++)
            {
                VSpacer spacer = new VSpacer();
                spacer.Height = 2;

                HBlock hBlock = new HBlock();
                hBlock.AutoWidth = true;

                // The row's end index is clamped to the list length, so the last row may hold
                // fewer cells.
                int end = (i + 1) * Max_Txt_Count;
                if (end > list.Count) end = list.Count;
                for (int j = i * Max_Txt_Count; j < end; j++)
                {
                    HPanel panel = new HPanel();
                    panel.HAlign = HorizontalAlignment.Right;
                    // Every cell gets the full-row share of the width even in a short last row, so
                    // its cells stay in line with the rows above.
                    panel.Width = contorlWidth / Max_Txt_Count;

                    // The as-cast yields null for entries that are not IHashObject.
                    // BsfFieldControl then reads from that null reference.
                    IHashObject obj = list[j] as IHashObject;
                    // BsfFieldControl sets the control's name, label, events and kind from the
                    // record.
                    object control = BsfFieldControl(obj, mode, width);
                    panel.Items.Add(control);
                    hBlock.Items.Add(panel);
                }

                form.FindControl<VPanel>("CustomFields").Items.Add(hBlock);

                // Bill mode "B" gets no spacer between rows. Other modes get a 2-unit spacer after
                // each row.
                if (mode != "B") form.FindControl<VPanel>("CustomFields").Items.Add(spacer);
                // The panel becomes visible once the first row is added. Because of the early
                // return, it is never shown empty.
                form.FindControl<VPanel>("CustomFields").IsVisible = true;
            }
            VSpacer footSpacer = new VSpacer();
            footSpacer.Height = 2;
            form.FindControl<VPanel>("CustomFields").Items.Add(footSpacer);
            // Render runs only once, after every row and spacer is in the panel.
            form.FindControl<VPanel>("CustomFields").Render();
        }

        /// <summary>
        /// Chooses the editor kind for one field record. A non-zero basictypeother gives a
        /// selector. Otherwise fielddatatype 1 gives a number edit, 3 gives a date edit, and any
        /// other value gives a text edit. Every branch assigns a control, and the shared setup
        /// below then applies the name, label, length, width, required flag and Enter/Tab handling.
        /// </summary>
        private static object BsfFieldControl(IHashObject bsfObj, string mode, double width)
        {
            TextEditBase control = null;
            int basicTypeOther = bsfObj.GetValue("basictypeother", 0);
            int dataType = bsfObj.GetValue("fielddatatype", 0);
            // Any non-zero basictypeother, built-in or user-created, takes the selector branch.
            if ((basicTypeOther != 0) || IsSelfBasicType(basicTypeOther))
            {
                // TypeName is the GetTypeName prefix plus "type": for example 5 gives "ktype", and
                // an id in the user-created range gives "selftype". SelfBtID keeps the raw id for
                // the existence checks in SetBsfData and SetBsfPrintData. DoSelectorSelected moves
                // focus when a selection is confirmed with Enter.
                control = new GraspXWSelectorEdit();
                (control as GraspXWSelectorEdit).GroupName = "GroupSelectEdit";
                (control as GraspXWSelectorEdit).ModeName = "dsfmode";
                (control as GraspXWSelectorEdit).TypeName = GetTypeName(basicTypeOther) + "type";

                (control as GraspXWSelectorEdit).DisplayField = "fullname";
                (control as GraspXWSelectorEdit).SelfBtID = basicTypeOther;
                (control as GraspXWSelectorEdit).ListType = "F1"; //默认是异步,自定义基础信息过大，引起弹出宽高不适合                
                (control as GraspXWSelectorEdit).SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(DoSelectorSelected);
            }
            else
            {
                if (dataType == 1)//数值类型
                {
                    // numbertype defaults to -1 when absent. A negative value skips both branches
                    // below, so the edit keeps its defaults apart from the scale and precision.
                    int numType = bsfObj.GetValue("numbertype", -1);//-1无类型
                    // DecimalScale comes from digit (default 0) and DecimalPrecision from length
                    // (default 256). The calculator is turned off.
                    control = new GraspNumberEdit();
                    (control as GraspNumberEdit).GroupName = "GroupNumberEdit";
                    (control as GraspNumberEdit).DecimalScale = bsfObj.GetValue("digit", 0);
                    (control as GraspNumberEdit).DecimalPrecision = bsfObj.GetValue("length", 256);
                    (control as GraspNumberEdit).ShowCalculator = false;
                    // Value 7 only switches the number type to integer and sets no TypeName.
                    if (numType == 7)//整数
                    {
                        (control as GraspNumberEdit).NumberType = NumberType.Int;
                    }
                    else if (numType >= 0)//固定类型（最大最小值）
                    {
                        // Other values 0 and above take a TypeName from GetNumberTypeData. Values
                        // with no case there, such as 2 or 6, return an empty object, so TypeName
                        // becomes empty.
                        IHashObject typeObj = GetNumberTypeData(numType);
                        control.TypeName = (typeObj == null || typeObj.Count == 0) ? string.Empty : typeObj.GetValue<string>("typename");
                    }
                }
                else if (dataType == 3)//日期类型
                {
                    // A date field gets only a group name here. Its other settings come from the
                    // shared block below.
                    control = new GraspDateEdit();
                    (control as GraspDateEdit).GroupName = "GroupDateEdit";
                }
                else
                {
                    // Text is the fallback for every fielddatatype other than 1 and 3.
                    control = new GraspTextEdit();
                    (control as GraspTextEdit).GroupName = "GroupTextEdit";
                }
            }

            // The test is always true, since each branch above assigns a control.
            if (control != null)
            {
                // Name and DataField are both the controlname. The key handlers parse the slot
                // from Name, and the slot scans find controls by this name.
                control.Name = bsfObj.GetValue<string>("controlname");
                control.DataField = bsfObj.GetValue<string>("controlname");
                // Label holds the shortened form. Tag holds the full form (with an asterisk when
                // required), which is used for validation messages and print captions.
                control.Label = GetFieldLabName(mode, bsfObj, true);
                control.Tag = GetFieldLabName(mode, bsfObj, false);//tag保存原始值，无截断

                // Number edits take their limits from DecimalPrecision above. Every other editor
                // gets MaxLength from length, default 256.
                if (!(control is GraspNumberEdit))
                {
                    control.MaxLength = bsfObj.GetValue("length", 256);
                }

                control.Width = width;
                control.Required = bsfObj.GetValue("must", false);
                // Every control, selectors included, hands Enter and Tab to DoKeyDown.
                control.KeyDown += new EventHandler<System.Windows.Input.KeyEventArgs>(DoKeyDown);
            }
            return control;
        }

        /// <summary>
        /// Selector event: after a selection made with Enter, focus jumps to the next existing
        /// slot. For any other selection, FocusNext is set to false, so the selector does not
        /// advance focus itself. For example, a selector named "xw_bsf2" starts the search at slot
        /// 3.
        /// </summary>
        internal static void DoSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            GraspXWSelectorEdit gridBsfSelector = (sender as GraspXWSelectorEdit);
            if (gridBsfSelector.IsEnterPressed)
            {
                // The slot comes from the control's Name, which BsfFieldControl sets from
                // controlname.
                int i = int.Parse(gridBsfSelector.Name.Remove(0, BASICINFO_ControlName_PRE.Length));
                CustomFocusNext(gridBsfSelector.Form, i);
            }
            else
            {
                e.FocusNext = false;
            }
        }

        /// <summary>
        /// Enter and Tab both move to the next slot, or to the fallback control. Other keys pass
        /// through untouched, and the event is not marked handled.
        /// </summary>
        internal static void DoKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter || e.Key == Key.Tab)
            {
                TextEditBase grid_edit = (sender as TextEditBase);
                // Same name parsing as above: "xw_bsf4" gives 4, so the search continues from slot
                // 5.
                int i = int.Parse(grid_edit.Name.Remove(0, BASICINFO_ControlName_PRE.Length));
                CustomFocusNext(grid_edit.Form, i);
            }
        }

        /// <summary>
        /// Moves focus onward whenever the control loses focus, using the same slot parsing as
        /// DoKeyDown.
        /// </summary>
        internal static void DoLostFocus(object sender, EventArgs e)
        {
            TextEditBase grid_edit = (sender as TextEditBase);
            int i = int.Parse(grid_edit.Name.Remove(0, BASICINFO_ControlName_PRE.Length));
            CustomFocusNext(grid_edit.Form, i);
        }

        /// <summary>
        /// Focuses the first existing field after slot i, searching only inside "CustomFields". For
        /// example, with slots 1, 2 and 5 present and i = 2, slots 3 and 4 are missing and slot 5
        /// gets focus. If no later slot exists, focus goes to a fallback picked by the page's
        /// "custommode" parameter.
        /// </summary>
        public static void CustomFocusNext(Form form, int i)
        {
            i++;
            object control = null;
            // When i starts at 10 or above, the loop does not run, control stays null, and the
            // fallback is used.
            for (; i <= BASICINFO_COUNT; i++)
            {
                control = form.FindControl<VPanel>("CustomFields").FindName(BASICINFO_ControlName_PRE + i);
                if (control != null)
                {
                    (control as TextEditBase).Focus(true);
                    break;
                }
            }

            // control is non-null only when the loop stopped at a found field. A search that runs
            // out ends with the null from the last FindName.
            if (control != null)
            {
                return;
            }

            // The fallback depends on the page parameter, not on the mode the fields were built
            // with. An unknown or missing mode leaves focus where it is.
            switch (form.PageParams.GetValue("custommode", string.Empty))
            {
                case "P":
                    // The grid focus call is queued on the grid's Dispatcher, so it runs after the
                    // current key or selection handler returns rather than inside it.
                    Action a = () => form.FindControl<XWGrid>("PriceGrid").Focus();
                    form.FindControl<XWGrid>("PriceGrid").Dispatcher.BeginInvoke(a);
                    break;
                case "B":
                case "K":
                case "D":
                case "R":
                    // The bill, warehouse and the other listed modes send focus to the "Comment"
                    // memo edit. The employee mode uses CommissionGrid.
                    form.FindControl<GraspMemoEdit>("Comment").Focus(true);
                    break;
                case "E":
                    form.FindControl<XWGrid>("CommissionGrid").Focus();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Makes every existing field slot read-only. A hidden panel means no fields were built, so
        /// nothing happens. Nothing in this class sets the fields back to editable.
        /// </summary>
        public static void SetBsfReadOnly(Form form)
        {
            VPanel customPanel = form.FindControl<VPanel>("CustomFields");
            if (!customPanel.IsVisible)
            {
                return;
            }

            for (int i = 1; i <= BASICINFO_COUNT; i++)
            {
                // Controls are found by name on the whole form, not only inside the panel. Slots
                // that were not built return null and are skipped.
                TextEditBase control = form.FindControl(BASICINFO_ControlName_PRE + i.ToString()) as TextEditBase;
                if (control != null)
                {
                    control.IsReadOnly = true;
                }
            }
        }

        /// <summary>
        /// For each required field, passes an emptiness test on its value, a message made from the
        /// Tag label, and the control itself to AppUtilsClient.CheckMessageAndForcus. Nothing is
        /// checked when the panel is hidden.
        /// </summary>
        public static void CheckBsfInput(Form form)
        {
            VPanel customPanel = form.FindControl<VPanel>("CustomFields");
            if (!customPanel.IsVisible)
            {
                return;
            }

            for (int i = 1; i <= BASICINFO_COUNT; i++)
            {
                TextEditBase control = form.FindControl(BASICINFO_ControlName_PRE + i.ToString()) as TextEditBase;
                // Required is copied from the record's must flag in BsfFieldControl, so only those
                // fields are tested.
                if (control != null && control.Required)
                {
                    // Tag is the uncut label, possibly ending in an asterisk, and it begins the
                    // message.
                    AppUtilsClient.CheckMessageAndForcus(string.IsNullOrEmpty(FormatData.ObjToString(control.Value)),
                        control.Tag + "必须录入数据！", control);
                }
            }
        }

        /// <summary>
        /// Collects the field values into one object. It returns null when the panel is hidden.
        /// Otherwise it holds cmode, typeid and two keys for each of the ten slots:
        /// "&lt;name&gt;_value" with the control's Value and "&lt;name&gt;" with its Text. That
        /// makes 22 keys in all, with empty strings for missing slots. SetBsfData and
        /// SetBsfPrintData read this same shape.
        /// </summary>
        public static IHashObject ReturnBsfDataObj(Form form, string mode, string typeid)
        {
            VPanel customPanel = form.FindControl<VPanel>("CustomFields");
            if (!customPanel.IsVisible)
            {
                return null;
            }

            IHashObject obj = new HashObject();
            obj["cmode"] = mode;
            obj["typeid"] = typeid;

            for (int i = 1; i <= BASICINFO_COUNT; i++)
            {
                TextEditBase control = form.FindControl(BASICINFO_ControlName_PRE + i.ToString()) as TextEditBase;
                // Both keys are written even for slots that have no control, so readers always
                // find every slot key.
                obj[BASICINFO_ControlName_PRE + i.ToString() + "_value"] = control == null ? string.Empty : control.Value;
                obj[BASICINFO_ControlName_PRE + i.ToString()] = control == null ? string.Empty : control.Text;
            }
            return obj;
        }

        /// <summary>
        /// The inverse of ReturnBsfDataObj: it fills each existing field from "&lt;name&gt;_value"
        /// and "&lt;name&gt;". A null object leaves the form untouched. Selectors get both the
        /// value and the text. Every other editor gets only Text from "&lt;name&gt;".
        /// </summary>
        public static void SetBsfData(Form form, IHashObject obj)
        {
            if (obj == null)
                return;
            for (int i = 1; i <= BASICINFO_COUNT; i++)
            {
                object control = form.FindControl(BASICINFO_ControlName_PRE + i.ToString());
                if (control != null)
                {
                    if (control is GraspXWSelectorEdit)
                    {
                        GraspXWSelectorEdit temp = control as GraspXWSelectorEdit;
                        var value = obj.GetValue(BASICINFO_ControlName_PRE + i.ToString() + "_value", string.Empty);
                        var text = obj.GetValue(BASICINFO_ControlName_PRE + i.ToString(), string.Empty);
                        // For a user-created type, the server is asked whether the type still
                        // exists; if not, the stored value and text are dropped. This is one
                        // IsExistBaseType call for each such selector on each load.
                        if (IsSelfBasicType(temp.SelfBtID))
                        {
                            CustomBaseInfoServiceProxy customService = new CustomBaseInfoServiceProxy();
                            if (!customService.IsExistBaseType(temp.SelfBtID))
                            {
                                value = string.Empty;
                                text = string.Empty;
                            }
                        }
                        // SetSelectorEdit also pushes the value and text into the form's
                        // DataController.
                        SetSelectorEdit(control as GraspXWSelectorEdit, value, text);
                    }
                    else
                    {
                        (control as TextEditBase).Text = obj.GetValue<string>(BASICINFO_ControlName_PRE + i.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Registers each existing field as a report master field and supplies its text. The
        /// caption is the Tag label with any trailing asterisks trimmed, and the field name is the
        /// control name. The text comes from obj "&lt;name&gt;". A null obj adds nothing. Tag is
        /// assumed to be non-null, as BsfFieldControl always sets it.
        /// </summary>
        public static void SetBsfPrintData(Form form, IHashObject obj, ReportGetMasterDataEventArgs e)
        {
            if (obj == null) return;
            IHashObject data = new HashObject();
            for (int i = 1; i <= BASICINFO_COUNT; i++)
            {
                object control = form.FindControl(BASICINFO_ControlName_PRE + i.ToString());
                if (control != null)
                {
                    e.AddMasterField((control as TextEditBase).Tag.ToString().TrimEnd(new char[] { '*' }), BASICINFO_ControlName_PRE + i.ToString(), true);
                    data[BASICINFO_ControlName_PRE + i.ToString()] = obj.GetValue(BASICINFO_ControlName_PRE + i.ToString(), string.Empty);
                    if (control is GraspXWSelectorEdit)
                    {
                        GraspXWSelectorEdit temp = control as GraspXWSelectorEdit;
                        if (IsSelfBasicType(temp.SelfBtID))
                        {
                            CustomBaseInfoServiceProxy customService = new CustomBaseInfoServiceProxy();
                            // As in SetBsfData, a user-created type the server no longer knows has
                            // its printed text blanked, while the field is still registered with
                            // its caption.
                            if (!customService.IsExistBaseType(temp.SelfBtID))//该自定义类型被禁用或 删除同时excel表中未修改该自定义类型
                            {
                                data[BASICINFO_ControlName_PRE + i.ToString()] = string.Empty;
                            }
                        }
                    }
                }
            }
            // With no existing report data, the new object is used as it is. Otherwise its keys
            // are copied into e.Data, so data from other sources is kept.
            if (e.Data == null)
            {
                e.Data = data;
            }
            else
            {
                data.CopyTo(e.Data);
            }
        }

        /// <summary>
        /// Sets a selector's value and text and writes both into the form's DataController. The
        /// text goes under DisplayField and the value under DataField. A null edit is ignored. When
        /// the string forms of the old and new value match, nothing is written. For example, 5 and
        /// "5" match, and so do null and "", since Convert.ToString turns a null object into an
        /// empty string.
        /// </summary>
        public static void SetSelectorEdit(GraspXWSelectorEdit edit, object value, string text)
        {
            if (edit == null)
                return;

            // Because of this check, a call that repeats the current value also leaves a different
            // Text in place.
            if (Convert.ToString(edit.Value) == Convert.ToString(value)) return;
            edit.Value = value;
            edit.Text = text;

            // For selectors made by BsfFieldControl, DisplayField is "fullname" and DataField is
            // the controlname.
            if (edit.DisplayField != null)
                edit.Form.DataController.SetValue(edit.DisplayField, text);

            if (edit.DataField != null)
                edit.Form.DataController.SetValue(edit.DataField, value);
        }

        /// <summary>
        /// Builds detail["dsfdata"] for the grid's custom columns "xw_dsf1" to "xw_dsf10". If the
        /// grid has none of them, detail is left untouched and the server is not called. Otherwise
        /// each slot gets an empty string when its column is missing, the raw id from "xw_dsfNv"
        /// when its definition has a basic type, or the "xw_dsfN" text in all other cases.
        /// </summary>
        public static void GetDsfDetail(XWGrid grid, IHashObject detail, IHashObject data)
        {
            bool bHas = false;
            // The loop stops at the first existing column, since one is enough to need the field
            // definitions.
            for (int i = 1; i <= BASICINFO_COUNT; i++)
            {
                Column col = grid.FindColumn("xw_dsf" + i.ToString());
                if (col != null)
                {
                    bHas = true;
                    break;
                }
            }

            if (bHas)
            {
                IHashObject dsfData = new HashObject();
                DSFDesignfmServiceProxy service = new DSFDesignfmServiceProxy();
                // The full definition list is fetched once and then searched linearly for each
                // slot.
                IList customList = service.GetDSFAllCustomFields();//全部自定义字段信息 
                for (int i = 1; i <= BASICINFO_COUNT; i++)
                {
                    bool isFind = false;
                    string name = "xw_dsf" + i.ToString();
                    Column col = grid.FindColumn(name);
                    if (col == null)
                    {
                        dsfData[name] = string.Empty;
                    }
                    else
                    {
                        foreach (IHashObject obj in customList)
                        {
                            if (obj.GetValue<string>("columnname", "") == name)
                            {
                                int basicTypeOther = obj.GetValue<int>("basictypeother", 0);
                                // Text columns (basictypeother 0) store the cell text. Basic-type
                                // columns store the id that LoadCustomDetails moved to the "v" key
                                // when it replaced the cell with a display name.
                                if (basicTypeOther == 0)
                                {
                                    dsfData[name] = data.GetValue<string>("xw_dsf" + i.ToString(), "");
                                }
                                else
                                {
                                    dsfData[name] = data.GetValue<string>("xw_dsf" + i.ToString() + "v", "");
                                }
                                isFind = true;
                                break;
                            }
                        }
                        // A column with no matching definition is treated like a text column.
                        if (!isFind)
                        {
                            dsfData[name] = data.GetValue<string>("xw_dsf" + i.ToString(), "");
                        }
                    }
                }
                detail["dsfdata"] = dsfData;
            }
        }

        /// <summary>
        /// Builds the items for a data-type chooser, each with selfbtid and name. Text 20001 comes
        /// first and number 20002 second. With isBaseInfo, date 20003 is third. Then come the
        /// TFieldDataTypeText entries with a non-blank name, and last the base-type list from the
        /// server.
        /// </summary>
        public static IList GetDataTypeDataSource(bool isBaseInfo = false)
        {
            IList dataSource = new ArrayList();
            foreach (int key in TFieldDataTypeText.Keys)
            {
                // Drops entries whose name is empty or only whitespace, such as entry 24 when
                // KwTypeName is blank.
                if (!string.IsNullOrEmpty(TFieldDataTypeText[key].Trim()))
                {
                    IHashObject item = new HashObject();
                    item["selfbtid"] = key;
                    item["name"] = TFieldDataTypeText[key];
                    dataSource.Add(item);
                }
            }

            IHashObject item1 = new HashObject();
            item1["selfbtid"] = 20001;
            item1["name"] = "文本";
            // The fixed items are inserted at the front after the dictionary entries are added, so
            // they come before them whatever the dictionary holds.
            dataSource.Insert(0, item1);

            IHashObject item2 = new HashObject();
            item2["selfbtid"] = 20002;
            item2["name"] = "数值";
            dataSource.Insert(1, item2);

            if (isBaseInfo)
            {
                IHashObject item3 = new HashObject();
                item3["selfbtid"] = 20003;
                item3["name"] = "日期";
                dataSource.Insert(2, item3);
            }

            // A new proxy and one server call on every use. Its items are appended as returned,
            // without a name check.
            DSFDesignfmServiceProxy service = new DSFDesignfmServiceProxy();
            IList typeList = service.GetBaseTypeList();
            foreach (IHashObject typeObj in typeList)
            {
                dataSource.Add(typeObj);
            }
            return dataSource;
        }

        /// <summary>
        /// Items for a number-type chooser. Values 0 to 5 come first, then 7 for integer; there is
        /// no 6. -1 for "none" is added last only when isHasNo is true. The values match the
        /// numbertype that BsfFieldControl reads and the cases of GetNumberTypeData.
        /// </summary>
        public static IList GetNumberTypeDataSource(bool isHasNo = true)
        {
            IList dataSource = new ArrayList();
            IHashObject item0 = new HashObject();
            item0["value"] = 0;
            item0["name"] = "单价";
            dataSource.Add(item0);

            IHashObject item1 = new HashObject();
            item1["value"] = 1;
            item1["name"] = "数量";
            dataSource.Add(item1);

            IHashObject item2 = new HashObject();
            item2["value"] = 2;
            item2["name"] = "含税单价";
            dataSource.Add(item2);

            IHashObject item3 = new HashObject();
            item3["value"] = 3;
            item3["name"] = "金额";
            dataSource.Add(item3);

            IHashObject item4 = new HashObject();
            item4["value"] = 4;
            item4["name"] = "折扣";
            dataSource.Add(item4);

            IHashObject item5 = new HashObject();
            item5["value"] = 5;
            item5["name"] = "税率";
            dataSource.Add(item5);

            IHashObject item6 = new HashObject();
            // The seventh item carries value 7, not 6. BsfFieldControl treats 7 as the integer
            // number type.
            item6["value"] = 7;
            item6["name"] = "整数";
            dataSource.Add(item6);

            if (isHasNo)
            {
                IHashObject itemno = new HashObject();
                itemno["value"] = -1;
                itemno["name"] = "无";
                dataSource.Add(itemno);
            }

            return dataSource;
        }

        /// <summary>
        /// Maps a data-type id to the short prefix the selectors use, and callers append "type".
        /// For example, 3 gives "btype" and 14 gives "fmtype". Every id without a case, including
        /// the whole user-created range, gives "self", which LoadCustomDetails handles separately.
        /// </summary>
        public static string GetTypeName(int basicTypeOther)
        {
            string typeName = "";
            switch (basicTypeOther)
            {
                case 1:
                    typeName = "a";
                    break;
                case 2:
                    typeName = "p";
                    break;
                case 3:
                    typeName = "b";
                    break;
                case 4:
                    typeName = "e";
                    break;
                case 5:
                    typeName = "k";
                    break;
                case 6:
                    typeName = "d";
                    break;
                case 7:
                    typeName = "r";
                    break;
                case 8:
                    typeName = "v";
                    break;
                case 10:
                    typeName = "z";
                    break;
                case 13:
                    typeName = "f";
                    break;
                case 14:
                    typeName = "fm";
                    break;
                case 15:
                    typeName = "s";
                    break;
                case 17:
                    typeName = "zc";
                    break;
                case 22:
                    typeName = "fda";
                    break;
                case 23:
                    typeName = "pp";
                    break;
                case 24:
                    typeName = "kw";
                    break;
                // 0 also falls here, but the callers in this class only pass non-zero ids.
                default:
                    typeName = "self";
                    break;
            }
            return typeName;
        }

        /// <summary>
        /// Maps a numbertype value to a typename and a text alignment. Only 3 aligns right. Values
        /// without a case, such as 2 or 6, return an empty object, which BsfFieldControl treats as
        /// having no typename.
        /// </summary>
        public static IHashObject GetNumberTypeData(int NumberTypeValue)
        {
            IHashObject data = new HashObject();
            switch (NumberTypeValue)
            {
                case -1:
                    data["typename"] = "no";
                    data["textalign"] = HorizontalAlignment.Left;
                    break;
                case 1:
                    data["typename"] = "qty";
                    data["textalign"] = HorizontalAlignment.Left;
                    break;
                case 0:
                    data["typename"] = "ptype";
                    data["textalign"] = HorizontalAlignment.Left;
                    break;
                case 3:
                    data["typename"] = "total";
                    data["textalign"] = HorizontalAlignment.Right;
                    break;
                case 4:
                    data["typename"] = "discount";
                    data["textalign"] = HorizontalAlignment.Left;
                    break;
                case 5:
                    data["typename"] = "tax";
                    data["textalign"] = HorizontalAlignment.Left;
                    break;
                case 7:
                    data["typename"] = "int";
                    data["textalign"] = HorizontalAlignment.Left;
                    break;
            }
            return data;
        }

        #region 新添加列

        /// <summary>
        /// Refreshes the header display controls that depend on sender after it changes. It
        /// collects the GraspDynamicEdit controls from TopPane4: only the visible ones from a
        /// direct HPanel, but every one from an HPanel inside a VPanel. It then recomputes the text
        /// of each control whose Tag links it to sender. If none are found, it returns without
        /// doing anything.
        /// </summary>
        public static void BindEventsForDepencyObject(GoodsBasePageForm form, object sender)
        {
            bool isBind = false;
            string name = string.Empty;
            if (sender is GraspGrid)
            {
                name = (sender as GraspGrid).Name;
            }
            else
            {
                // Any sender that is not a GraspGrid must be a Control, because its Name is read
                // through this cast.
                name = (sender as Control).Name;
            }
            ArrayList controlArr = new ArrayList();

            foreach (var panel in form.TopPane4.Items)
            {
                if (panel is HPanel)
                {
                    // The typed foreach casts each panel item, so every item in these panels must
                    // be a GraspDynamicEdit, or iteration throws.
                    foreach (GraspDynamicEdit control in (panel as HPanel).Items)
                    {
                        if (control.IsVisible)
                        {
                            controlArr.Add(control);
                            isBind = true;
                        }
                    }
                }
                if (panel is VPanel)
                {
                    foreach (HPanel hp in (panel as VPanel).Items)
                    {
                        foreach (GraspDynamicEdit control in hp.Items)
                        {
                            controlArr.Add(control);
                            isBind = true;
                        }
                    }
                }                
            }
            //如果通过自定义单据中没有找到依赖控件，则退出方法
            if (!isBind) return;

            foreach (Control control in controlArr)
            {
                if (control.Tag != null)
                {
                    if (control.Tag is IHashObject)
                    {
                        // Ids 5 to 8 are refreshed only when the sender's lowercased name equals
                        // the stored btypematchcontrol, which GetBusinessParam stores in
                        // lowercase. Every other id is refreshed on any change.
                        int id = (control.Tag as IHashObject).GetValue<int>("id", 0);
                        //“客户”、“供应商”、“联系人”和“客户行业类别” 只能够关联往来单位表格
                        if ((id == 5 || id == 6 || id == 7 || id == 8) && (!name.ToLower().Equals((control.Tag as IHashObject).GetValue<string>("btypematchcontrol", string.Empty))))
                        {
                            continue;
                        }

                        (control as GraspDynamicEdit).Text = FormatData.ObjToString(GetBusinessData(control.Tag as IHashObject, form, name, sender));
                    }
                    else
                    {
                        // A string Tag has the form "selector>field", as set for type 20004
                        // headers. It is refreshed only when the selector part is the sender
                        // itself.
                        string[] tagArr = (control.Tag as string).Split('>');
                        if (tagArr[0].Equals(name) && sender is GraspXWSelectorEdit)
                        {
                            GraspXWSelectorEdit controlEdit = sender as GraspXWSelectorEdit;
                            // The new text is the named field of the cached base-info record for
                            // the selector's type and value. Both the type name and the field name
                            // are lowercased for the lookup.
                            var value = FormatData.ObjToString(controlEdit.Value);
                            (control as GraspDynamicEdit).Text = AppUtilsClient.GetbaseInfoCach(controlEdit.TypeName.ToLower(), value).GetValue(tagArr[1].ToLower(), string.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the display header controls and puts them into DisplayHeaderPanel in rows of
        /// five. Their text is filled when each control's Loaded event fires. If nothing is
        /// created, the panels keep their current visibility. Only controls with a Tag are placed,
        /// and CreateDisplayHeaderControl sets a Tag only for types 20004 and 20006.
        /// </summary>
        public static void SetDisplayHeader(IList headerlist, int vchtype, GoodsBasePageForm form, IHashObject data)
        {
            var list = CreateDisplayHeaderControl(headerlist, vchtype, form, data);
            if (list == null || list.Count == 0) return;

            form.TopPane4.IsVisible = true;
            form.DisplayHeaderPanel.IsVisible = true;
            int cur = 0;
            int loopcount = 0;
            HPanel rowpanel = null;
            foreach (Control control in list)
            {
                // cur is the position within the current row. A new row panel starts on the first
                // position of each row.
                cur++;
                if (cur == 1)
                {
                    rowpanel = new HPanel();
                }
                if (control.Tag != null)
                {
                    if (control.Tag is IHashObject)
                    {
                        // The business value is read when the control loads, using the form state
                        // at that moment. The control is made read-only as well.
                        control.Loaded += (sender, e) =>
                        {
                            (sender as GraspDynamicEdit).Text = FormatData.ObjToString(
                                GetBusinessData((sender as GraspDynamicEdit).Tag as IHashObject, form));
                        };

                        (control as GraspDynamicEdit).IsReadOnly = true;
                    }
                    else
                    {
                        // The Tag is split into the selector name and the field name. Both parts
                        // are captured by the Loaded handler below.
                        string[] tagArr = (control.Tag as string).Split('>');
                        string selectname = tagArr[0];
                        string matchfieldname = tagArr[1];

                        if (!string.IsNullOrEmpty(selectname))
                        {
                            // The selector is looked up once, here. The handler reads its value
                            // only at load time, and an empty value leaves the text unchanged.
                            GraspXWSelectorEdit controlOwnSelector = form.FindControl<GraspXWSelectorEdit>(selectname);
                            control.Loaded += (sender, e) =>
                            {
                                var value = FormatData.ObjToString(controlOwnSelector.Value);
                                if (string.IsNullOrEmpty(value)) return;
                                (sender as GraspDynamicEdit).Text = AppUtilsClient.GetbaseInfoCach(controlOwnSelector.TypeName.ToLower(), value).GetValue(matchfieldname.ToLower(), string.Empty);
                            };
                        }
                    }

                    // Each control goes into both the current row and form.Controls. Its row is
                    // added only once the row is complete.
                    rowpanel.Items.Add(control);
                    form.Controls.Add(control);

                    // A row is closed when it reaches five, or when the running count equals the
                    // list size. For example, 7 tagged controls give a row of 5 and then a row of
                    // 2 (1 * 5 + 2 = 7).
                    if (cur == 5 || ((loopcount * 5) + cur == list.Count))
                    {
                        form.DisplayHeaderPanel.Items.Add(rowpanel);
                        form.Controls.Add(rowpanel);
                        cur = 0;
                        loopcount++;
                    }

                }
            }
            form.DisplayHeaderPanel.Render();
        }

        //设置自定义的表头
        public static void SetCustomHeader(IList headerlist, IList typelist, int vchtype, GoodsBasePageForm form, IHashObject data)
        {
            // CreateCustomHeaderControl sets up the form's existing "customN" controls in place.
            // Its list is used here only to decide whether TopPane4 should be shown.
            var list = CreateCustomHeaderControl(headerlist, typelist, vchtype, form, data);

            if (list == null || list.Count == 0)
            {
                return;
            }

            form.TopPane4.IsVisible = true;
        }

        /// <summary>
        /// 获取控件对应的属性全称
        /// </summary>
        /// <param name="controlname"></param>
        /// <param name="headerlist"></param>
        /// <returns></returns>
        private static string GetFullName(string controlname, IList headerlist)
        {
            // Returns the displaycaption of the first header whose controlname matches exactly,
            // including case, or an empty string when none does.
            string fullname = string.Empty;
            foreach (IHashObject temp in headerlist)
            {
                if (controlname.Equals(temp.GetValue<string>("controlname", string.Empty)))
                {
                    fullname = temp.GetValue<string>("displaycaption", string.Empty);
                    break;
                }
            }
            return fullname;
        }

        /// <summary>
        /// 调整布局
        /// </summary>
        /// <param name="controllist">控件列表</param>
        ///  <param name="form">主表单</param>
        ///   <param name="data">要处理的数据包</param>
        private static void SetDisplayHeaderPanelLayout(IList controllist, GoodsBasePageForm form, IHashObject data)
        {
            // Five controls per row.
            decimal moduleCount = decimal.Floor(Convert.ToDecimal(5));
            int idx = 0;
            // The panel width is fixed at 1000 before the rows are added.
            form.DisplayHeaderPanel.Width = 1000;
            HPanel currow = null;
            foreach (Control control in controllist)
            {
                idx++;
                if (currow == null)
                {
                    currow = new HPanel();
                    currow.HAlign = HorizontalAlignment.Left;
                }
                currow.Items.Add(control);
                // A row is closed at five controls or at the last control, and each row is
                // followed by a 2-unit spacer. For example, 12 controls give rows of 5, 5 and 2.
                if (currow.Items.Count == moduleCount || idx == controllist.Count)
                {
                    form.DisplayHeaderPanel.Items.Add(currow);
                    VSpacer spacer = new VSpacer() { Height = 2 };
                    form.DisplayHeaderPanel.Items.Add(spacer);
                    currow = null;
                }

                form.Controls.Add(control);
            }
            form.DisplayHeaderPanel.Render();
        }

        /// <summary>
        /// 获取业务属性条件控件的属性对象
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        private static IHashObject GetBusinessParam(IHashObject property, int vchtype)
        {
            // Asks the server for the parameters configured for this control and bill type, and
            // turns them into a lookup description. An empty result returns an empty object, which
            // GetBusinessData treats as id 0 and turns into an empty string.
            var ret = new HashObject();
            string matchName = string.Empty;
            IList paramlist = webService.GetConfiguredBusinessParams(property.GetValue<string>("controlname"), vchtype);
            string matchControl = string.Empty;
            int defaultvalue = 0;
            string paramcaption = string.Empty;
            if (paramlist.Count <= 0)
                return ret;
            // The procedure name and id come from the first row only and are lowercased.
            // procedurename is later passed to GetDisplayHeaderData, and GetPtypPriceExData
            // compares it with a lowercase name.
            ret["procedurename"] = ((paramlist[0] as IHashObject).GetValue<string>("storename", string.Empty)).ToLower();
            ret["id"] = ((paramlist[0] as IHashObject).GetValue<string>("_id", string.Empty)).ToLower();
            // Each parameter name, lowercased, becomes a key with an empty value. The Get...ExData
            // builders later look for known "@..." names among these keys. The caption picks which
            // extra key records the output name, a matching control, or the default "value".
            for (int i = 1; i <= paramlist.Count; i++)
            {
                matchName = (paramlist[i - 1] as IHashObject).GetValue<string>("paramname", string.Empty).ToLower();
                paramcaption = (paramlist[i - 1] as IHashObject).GetValue<string>("paramcaption", string.Empty).ToLower();
                matchControl = (paramlist[i - 1] as IHashObject).GetValue<string>("matchcontrol", string.Empty).ToLower();
                defaultvalue = (paramlist[i - 1] as IHashObject).GetValue<int>("value", 0);
                ret[matchName] = string.Empty;
                switch (paramcaption)
                {
                    case "output":
                        ret["outparamname"] = matchName;
                        break;
                    case "职员":
                        ret["etypematchcontrol"] = matchControl;
                        break;
                    case "往来单位":
                        ret["btypematchcontrol"] = matchControl;
                        break;
                    case "仓库":
                        ret["ktypematchcontrol"] = matchControl;
                        break;
                    case "最近天数":
                        ret["value"] = defaultvalue;
                        break;
                    default:
                        break;
                }

            }
            // "@operatorid" is always added, so the builders can supply the user id even when the
            // server list does not name it.
            ret["@operatorid"] = string.Empty;
            return ret;
        }

        /// <summary>
        /// 获取业务属性条件控件的显示属性数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private static string GetBusinessData(IHashObject param, GoodsBasePageForm form, string dependencyObjectName = "", object dependencyControl = null)
        {
            // Works out a header control's text from its business parameters. Ids 1 to 4 use the
            // form's employee value, 5 to 8 use a bill or gather value, 9 to 11 use the product in
            // the selected grid row, and 12 to 13 use product and warehouse. Each
            // permission-checked id returns "***" when LimitUtils.Limit denies it. An unknown id
            // returns an empty string.
            string dataValue = string.Empty;
            string gridName = (form.Action as GoodsBasePageAction).GoodsBillState.SelectGridName;
            // The product id comes from the selected row of the grid named in the bill state. It
            // is empty when there is no grid name or no selected row.
            string selectPtypeid = string.IsNullOrEmpty(gridName) ? string.Empty : (form.FindControl<GraspGrid>(gridName).SelectedRowData == null) ? string.Empty : form.FindControl<GraspGrid>(gridName).SelectedRowData.GetValue<string>("ptypeid", string.Empty);
            int id = param.GetValue<int>("id", 0);
            switch (id)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    dataValue = Common.LimitUtils.Limit(270, OperatorLimit.IsShowInsteadName) ? GetEtypExData(param, FormatData.ObjToString(form.Etype.Value)) : "***"; ;
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                    // "gatherbtype" reads the GatherBtype control. Any other match name falls back
                    // to Btype.
                    string btypeid = param.GetValue<string>("btypematchcontrol", string.Empty).Equals("gatherbtype") ? FormatData.ObjToString(form.GatherBtype.Value) : FormatData.ObjToString(form.Btype.Value);//拿不到可能不正确，但有数据时可程序判断
                    dataValue = Common.LimitUtils.Limit(267, OperatorLimit.IsShowInsteadName) ? GetBtypExData(param, FormatData.ObjToString(btypeid)) : "***";
                    break;
                case 9:
                    dataValue = Common.LimitUtils.Limit(373, OperatorLimit.IsShowInsteadName) ? GetPtypPriceExData(param, selectPtypeid) : "***";
                    break;
                case 10:
                    dataValue = Common.LimitUtils.Limit(403, OperatorLimit.IsShowInsteadName) ? GetPtypPriceExData(param, selectPtypeid) : "***";
                    break;
                case 11:
                    // Id 11 has no permission check, unlike 9 and 10, which share the same
                    // builder.
                    dataValue = GetPtypPriceExData(param, selectPtypeid);
                    break;
                case 12:
                case 13:

                    string ktypeMatchControl = param.GetValue<string>("ktypematchcontrol", string.Empty);
                    string ktypeid = string.Empty;
                    // An unknown match name leaves the warehouse id empty, and the query still
                    // runs with it.
                    switch (ktypeMatchControl)
                    {
                        case "ktype":
                            ktypeid = FormatData.ObjToString(form.Ktype.Value);
                            break;
                        case "ktype2":
                            ktypeid = FormatData.ObjToString(form.Ktype2.Value);
                            break;
                        case "base_grid":
                            ktypeid = string.IsNullOrEmpty(gridName) ? string.Empty : (form.FindControl<GraspGrid>(gridName).SelectedRowData == null) ? string.Empty : form.FindControl<GraspGrid>(gridName).SelectedRowData.GetValue<string>("ktypeid", string.Empty);
                            break;
                    }
                    // Ids 12 and 13 differ only in the permission number they check. Without a
                    // selected product, the stock query is skipped and the text is empty.
                    int limit = (id == 12) ? 247 : 246;
                    dataValue = Common.LimitUtils.Limit(limit, OperatorLimit.IsShowInsteadName) ? string.IsNullOrEmpty(selectPtypeid) ? string.Empty : GetOrderStockExData(param, selectPtypeid, ktypeid) : "***";
                    break;

            }

            return dataValue;
        }

        /// <summary>
        /// 获取最近往来单位业务属性
        /// </summary>
        /// <param name="param"></param>
        /// <param name="etypeid"></param>
        /// <returns></returns>
        private static string GetEtypExData(IHashObject param, string etypeid)
        {
            // Returns empty without calling the server when the employee match control is
            // "base_grid" or there is no employee id.
            string ret = string.Empty;
            IHashObject pm = new HashObject();
            if (param.GetValue<string>("etypematchcontrol", string.Empty).Equals("base_grid") || string.IsNullOrEmpty(etypeid)) return ret;
            // "value" is the day count GetBusinessParam stored from the recent-days parameter. It
            // defaults to 0, which makes the start date today.
            int days = param.GetValue<int>("value", 0);
            string procedureName = param.GetValue<string>("procedurename", string.Empty);
            string outValueName = param.GetValue<string>("outparamname", string.Empty);
            // Only parameters whose names appear among the description's keys are sent. Keys such
            // as "procedurename" or "id" match no case and are skipped.
            foreach (string key in param.Keys)
            {
                switch (key)
                {
                    case "@etypeid":
                        pm[key] = etypeid;
                        break;
                    case "@begindate":
                        // For example, with 30 days the start is today minus 30 and the end is
                        // today, both as current-culture short date strings. If AddDays leaves the
                        // DateTime range, the earliest date is sent instead.
                        try
                        {
                            pm[key] = DateTime.Now.AddDays(-days).ToShortDateString();
                        }
                        catch
                        {
                            pm[key] = DateTime.MinValue.ToShortDateString();
                        }
                        break;
                    case "@enddate":
                        pm[key] = DateTime.Now.ToShortDateString();
                        break;
                    case "@ntotal":
                        pm[key] = 0;
                        break;
                    case "@operatorid":
                        pm[key] = UserInfo.UserID;
                        break;
                }
            }
            // Returns whatever string the server gives for the named output parameter.
            return webService.GetDisplayHeaderData(procedureName, pm, outValueName);
        }

        /// <summary>
        /// 获取最近往来单位业务属性
        /// </summary>
        /// <param name="param"></param>
        /// <param name="btypeid"></param>
        /// <returns></returns>
        private static string GetBtypExData(IHashObject param, string btypeid)
        {
            string ret = string.Empty;
            IHashObject pm = new HashObject();
            // Same guard as the employee lookup: a "base_grid" match or an empty id returns empty
            // with no server call.
            if (param.GetValue<string>("btypematchcontrol", string.Empty).Equals("base_grid") || string.IsNullOrEmpty(btypeid)) return ret;
            string procedureName = param.GetValue<string>("procedurename", string.Empty);
            string outValueName = param.GetValue<string>("outparamname", string.Empty);
            // The unit lookup sends no dates, only the id, a zero total and the operator.
            foreach (string key in param.Keys)
            {
                switch (key)
                {
                    case "@btypeid":
                        pm[key] = btypeid;
                        break;
                    case "@ntotal":
                        pm[key] = 0;
                        break;
                    case "@operatorid":
                        pm[key] = UserInfo.UserID;
                        break;
                }
            }
            return webService.GetDisplayHeaderData(procedureName, pm, outValueName);
        }

        /// <summary>
        /// 获取商品最新价格业务属性
        /// </summary>
        /// <param name="param"></param>
        /// <param name="ptypeid"></param>
        /// <returns></returns>
        private static string GetPtypPriceExData(IHashObject param, string ptypeid)
        {
            string ret = string.Empty;

            // No product selected means no server call.
            if (string.IsNullOrEmpty(ptypeid)) return ret;
            int days = param.GetValue<int>("value", 0);
            string procedureName = param.GetValue<string>("procedurename", string.Empty);
            string outValueName = param.GetValue<string>("outparamname", string.Empty);
            IHashObject pm = new HashObject();
            foreach (string key in param.Keys)
            {
                switch (key)
                {
                    // Both product parameter names get the same id, so either name works.
                    case "@szptypeid":
                        pm[key] = ptypeid;
                        break;
                    case "@recprice":
                        pm[key] = 0;
                        break;
                    case "@ptypeid":
                        pm[key] = ptypeid;
                        break;
                    case "@begindate":
                        try
                        {
                            pm[key] = DateTime.Now.AddDays(-days).ToShortDateString();
                        }
                        catch
                        {
                            pm[key] = DateTime.MinValue.ToShortDateString();
                        }
                        break;
                    case "@enddate":
                        pm[key] = DateTime.Now.ToShortDateString();
                        break;                    
                    case "@nqty":                   
                        pm[key] = 0;
                        break;
                    case "@operatorid":
                        // The operator id is added only for this one procedure. For any other
                        // procedure the key is left out, so that parameter is not sent.
                        if (procedureName.Equals("xw_yw_getptypesale"))
                        {
                            pm[key] = UserInfo.UserID;
                        }
                        break;
                }
            }

            return webService.GetDisplayHeaderData(procedureName, pm, outValueName);
        }

        /// <summary>
        /// 获取订货在库存情况
        /// </summary>
        /// <param name="param"></param>
        /// <param name="ptypeid"></param>
        /// <param name="ktypeid"></param>
        /// <returns></returns>
        private static string GetOrderStockExData(IHashObject param, string ptypeid, string ktypeid)
        {
            // Builds the stock lookup without an emptiness guard. GetBusinessData already skips it
            // when there is no product, while an empty warehouse id is still sent.
            IHashObject pm = new HashObject();
            string procedureName = param.GetValue<string>("procedurename", string.Empty);
            string outValueName = param.GetValue<string>("outparamname", string.Empty);
            foreach (string key in param.Keys)
            {
                switch (key)
                {
                    case "@fiktypeid":
                        pm[key] = ktypeid;
                        break;
                    case "@fiptypeid":
                        pm[key] = ptypeid;
                        break;
                    case "@qty":
                        pm[key] = 0;
                        break;
                    case "@operatorid":
                        pm[key] = UserInfo.UserID;
                        break;
                }
            }
            return webService.GetDisplayHeaderData(procedureName, pm, outValueName);
        }

        /// <summary>
        /// 创建表头
        /// </summary>
        /// <param name="headerlist">表头控件的配置列表</param>
        /// <param name="vchtype">单据类型</param>
        ///  <param name="form">主表单</param>
        ///   <param name="data">要处理的数据包</param>
        /// <returns>要设置的表头控件列表</returns>
        private static IList CreateDisplayHeaderControl(IList headerlist, int vchtype, GoodsBasePageForm form, IHashObject data)
        {
            // Creates one read-only GraspDynamicEdit for each header that is visible for the bill
            // type. Types 20004 and 20006 also get a Tag that drives the later text lookups.
            IList controlList = new List<Control>();
            foreach (IHashObject temp in headerlist)
            {
                string visible = temp.GetValue<string>("visible_json");
                // visible_json is either one digit or a JSON object keyed by bill type with string
                // values. The value's JSON text is split on quotes and the middle part parsed. For
                // example, {"11":"1"} with vchtype 11 gives 1. In this method the bill type must
                // be present in the object.
                int isVisible = visible.Length==1?int.Parse(visible):int.Parse(JsonValue.Parse(visible)[vchtype.ToString()].ToString().Split('"')[1]);
                if (isVisible == 0) continue;
                var control = new GraspDynamicEdit();
                string controlName = temp.GetValue<string>("controlname");
                int fieldDataType = temp.GetValue<int>("fielddatatype");
                int otherDataType = temp.GetValue<int>("otherfielddatatype");
                int basicTypeOther = temp.GetValue<int>("basictypeother");
                bool must = temp.GetValue("must", false);
                string label = string.Format("{0}{1}", temp.GetValue<string>("displaycaption"), must == true ? "*" : string.Empty);
                string matchControl = temp.GetValue<string>("matchcontrol");
                string matchFieldName = temp.GetValue<string>("matchfieldname");
                int len = temp.GetValue<int>("length");
                int digit = temp.GetValue<int>("digit");
                #region 类型赋值
                control.GraspEditKind = GraspEditKind.NormalEdit;
                control.MaxLength = len;
                control.GroupName = "A";
                // The data field is the lowercased control name plus "_value".
                control.DataField = controlName.ToLower() + "_value";
                control.IsReadOnly = true;
                control.Name = controlName;
                // "matchcontrol>matchfieldname" is what BindEventsForDepencyObject and
                // SetDisplayHeader split on '>'.
                if (otherDataType == 20004)
                {
                    //数值显示类型的业务属性应该从数值对应的另一个数值Label中做查询
                    control.Tag = matchControl + ">" + matchFieldName;
                }
                // The parameters are fetched with the "vchtype" in data, not with the vchtype
                // argument used for visibility.
                if (otherDataType == 20006)
                {
                    control.Tag = GetBusinessParam(temp, data.GetValue<int>("vchtype", 0));
                }
                control.IsVisible = true;                
                #endregion

                control.Width = 110;

                // Long labels keep only their last five characters. Here the asterisk counts
                // toward the five, unlike in GetFieldLabName.
                control.Label = label.Length > 5 ? label.Substring(label.Length - 5, 5) : label;

                controlList.Add(control);
            }
            return controlList;
        }

        /// <summary>
        /// 创建自定义单据属性
        /// </summary>
        /// <param name="headerlist">表头控件的配置列表</param>
        /// <param name="typelist">基础数据类型</param>
        /// <param name="vchtype">单据类型</param>
        ///  <param name="form">主表单</param>
        ///   <param name="data">要处理的数据包</param>
        /// <returns>自定义单据属性控件列表</returns>
        private static IList CreateCustomHeaderControl(IList headerlist, IList typelist, int vchtype, GoodsBasePageForm form, IHashObject data)
        {
            // Sets up the form's existing controls "custom1", "custom2" and so on from the header
            // list, in order. idx counts every header, including hidden ones, so the header at
            // position n always maps to "custom" plus n even when earlier headers are skipped.
            int idx = 0;
            IList controlList = new List<Control>();
            foreach (IHashObject temp in headerlist)
            {
                idx = idx + 1;
                string visible = temp.GetValue<string>("visible_json");
                // Same format as in CreateDisplayHeaderControl, except that a bill type missing
                // from the object counts as hidden (0).
                int isVisible =visible.Length==1?int.Parse(visible):JsonValue.Parse(visible).ContainsKey(vchtype.ToString())?int.Parse(JsonValue.Parse(visible)[vchtype.ToString()].ToString().Split('"')[1]):0;
                GraspDynamicEdit gridview;
                if (isVisible == 0)
                {
                    continue;
                }
                string controlName = temp.GetValue<string>("controlname");
                int fieldDataType = temp.GetValue<int>("fielddatatype");
                int otherDataType = temp.GetValue<int>("otherfielddatatype");
                int basicTypeOther = temp.GetValue<int>("basictypeother");
                bool must = temp.GetValue<bool>("must", false);
                string label = string.Format("{0}{1}", temp.GetValue<string>("displaycaption"), must == true ? "*" : string.Empty);
                string matchControl = temp.GetValue<string>("matchcontrol");
                string matchFieldName = temp.GetValue<string>("matchfieldname");
                int len = temp.GetValue<int>("length");
                int digit = temp.GetValue<int>("digit");
                bool alloweditAfterPost = temp.GetValue<bool>("alloweditafterpost", false);
                // The form must already contain a control for each visible position.
                gridview = form.FindControl<GraspDynamicEdit>("custom" + idx);
                #region 类型赋值
                // A user-created type is chosen only when a typelist entry's selfbtid equals both
                // basictypeother and otherfielddatatype.
                foreach (IHashObject baseTypeObj in typelist) //选择自定义类型
                {
                    int SelfBtID = baseTypeObj.GetValue<int>("selfbtid");
                    if (SelfBtID == basicTypeOther && SelfBtID == otherDataType)
                    {
                        gridview.GraspEditKind = GraspEditKind.SelectorEdit;
                        gridview.TypeName = "selftype";
                        gridview.SelfBtID = SelfBtID;
                        gridview.Subjecttype = 0;
                        gridview.MaxLength = 200;
                        gridview.DataField = controlName.ToLower() + "_value";
                        gridview.DisplayField = controlName.ToLower() + "_name";
                        gridview.ModeName = "ftypeselectonly";
                        gridview.GroupName = "A";
                        // In every branch, the read-only state is copied straight from
                        // alloweditafterpost.
                        gridview.IsReadOnly = alloweditAfterPost;
                        gridview.IsVisible = true;
                    }
                }
                // The blocks below are independent ifs, so a later matching block overwrites
                // settings from an earlier one. A record that matches none keeps the control as
                // the form defined it, apart from width and label.
                if (fieldDataType == 0 && basicTypeOther == 0) //文本
                {
                    gridview.GraspEditKind = GraspEditKind.NormalEdit;
                    gridview.MaxLength = len;
                    gridview.GroupName = "A";
                    gridview.DataField = controlName.ToLower() + "_value";
                    gridview.IsReadOnly = alloweditAfterPost;                   
                    if (otherDataType == 20004)
                    {
                        //数值显示类型的业务属性应该从数值对应的另一个数值Label中做查询
                        gridview.Tag = matchControl + ">" + matchFieldName;
                    }
                    if (otherDataType == 20006)
                    {
                        gridview.Tag = GetBusinessParam(temp, data.GetValue<int>("vchtype", 0));
                    }
                    gridview.IsVisible = true;
                }
                // Each built-in basic type gets its own TypeName and ModeName pair. Several types
                // share a ModeName, but the TypeName always differs.
                if (fieldDataType == 0 && basicTypeOther == 1)
                {
                    gridview.GraspEditKind = GraspEditKind.SelectorEdit;
                    gridview.TypeName = "atype";
                    gridview.Subjecttype = 0;
                    gridview.MaxLength = 200;
                    gridview.DataField = controlName.ToLower() + "_value";
                    gridview.DisplayField = controlName.ToLower() + "_name";
                    gridview.ModeName = "atype";
                    gridview.GroupName = "A";
                    gridview.IsReadOnly = alloweditAfterPost;
                    gridview.IsVisible = true;
                }
                if (fieldDataType == 0 && basicTypeOther == 2)
                {
                    gridview.GraspEditKind = GraspEditKind.SelectorEdit;
                    gridview.TypeName = "ptype";
                    gridview.Subjecttype = 0;
                    gridview.MaxLength = 200;
                    gridview.DataField = controlName.ToLower() + "_value";
                    gridview.DisplayField = controlName.ToLower() + "_name";
                    gridview.ModeName = "customptypereplace";
                    gridview.GroupName = "A";
                    gridview.IsReadOnly = alloweditAfterPost;
                    gridview.IsVisible = true;
                }
                if (fieldDataType == 0 && basicTypeOther == 3)
                {
                    gridview.GraspEditKind = GraspEditKind.SelectorEdit;
                    gridview.TypeName = "btype";
                    gridview.Subjecttype = 0;
                    gridview.MaxLength = 200;
                    gridview.DataField = controlName.ToLower() + "_value";
                    gridview.DisplayField = controlName.ToLower() + "_name";
                    gridview.ModeName = "bnoservermode";
                    gridview.GroupName = "A";
                    gridview.IsReadOnly = alloweditAfterPost;
                    gridview.IsVisible = true;
                }
                if (fieldDataType == 0 && basicTypeOther == 4)
                {
                    gridview.GraspEditKind = GraspEditKind.SelectorEdit;
                    gridview.TypeName = "etype";
                    gridview.Subjecttype = 0;
                    gridview.MaxLength = 200;
                    gridview.DataField = controlName.ToLower() + "_value";
                    gridview.DisplayField = controlName.ToLower() + "_name";
                    gridview.ModeName = "etypenoinsert";
                    gridview.GroupName = "A";
                    gridview.IsReadOnly = alloweditAfterPost;
                    gridview.IsVisible = true;
                }
                if (fieldDataType == 0 && basicTypeOther == 5)
                {
                    gridview.GraspEditKind = GraspEditKind.SelectorEdit;
                    gridview.TypeName = "ktype";
                    gridview.Subjecttype = 0;
                    gridview.MaxLength = 200;
                    gridview.DataField = controlName.ToLower() + "_value";
                    gridview.DisplayField = controlName.ToLower() + "_name";
                    gridview.ModeName = "ktypeonly";
                    gridview.GroupName = "A";
                    gridview.IsReadOnly = alloweditAfterPost;
                    gridview.IsVisible = true;
                }
                if (fieldDataType == 0 && basicTypeOther == 6)
                {
                    gridview.GraspEditKind = GraspEditKind.SelectorEdit;
                    gridview.TypeName = "dtype";
                    gridview.Subjecttype = 0;
                    gridview.MaxLength = 200;
                    gridview.DataField = controlName.ToLower() + "_value";
                    gridview.DisplayField = controlName.ToLower() + "_name";
                    gridview.ModeName = "donemode";
                    gridview.GroupName = "A";
                    gridview.IsReadOnly = alloweditAfterPost;
                    gridview.IsVisible = true;
                }
                if (fieldDataType == 0 && basicTypeOther == 7)
                {
                    gridview.GraspEditKind = GraspEditKind.SelectorEdit;
                    gridview.TypeName = "rtype";
                    gridview.Subjecttype = 0;
                    gridview.MaxLength = 200;
                    gridview.DataField = controlName.ToLower() + "_value";
                    gridview.DisplayField = controlName.ToLower() + "_name";
                    gridview.ModeName = "rtype";
                    gridview.GroupName = "A";
                    gridview.IsReadOnly = alloweditAfterPost;
                    gridview.IsVisible = true;
                }
                if (fieldDataType == 0 && basicTypeOther == 8)
                {
                    gridview.GraspEditKind = GraspEditKind.SelectorEdit;
                    gridview.TypeName = "vtype";
                    gridview.Subjecttype = 0;
                    gridview.MaxLength = 200;
                    gridview.DataField = controlName.ToLower() + "_value";
                    gridview.DisplayField = controlName.ToLower() + "_name";
                    gridview.ModeName = "vonlyonemode";
                    // Only the voucher-type selector sets ListType "F1".
                    gridview.ListType = "F1";
                    gridview.GroupName = "A";
                    gridview.IsReadOnly = alloweditAfterPost;
                    gridview.IsVisible = true;
                }
                if (fieldDataType == 0 && basicTypeOther == 10)
                {
                    gridview.GraspEditKind = GraspEditKind.SelectorEdit;
                    gridview.TypeName = "ztype";
                    gridview.Subjecttype = 0;
                    gridview.MaxLength = 200;
                    gridview.DataField = controlName.ToLower() + "_value";
                    gridview.DisplayField = controlName.ToLower() + "_name";
                    gridview.ModeName = "ztypeonlyselect";
                    gridview.GroupName = "A";
                    gridview.IsReadOnly = alloweditAfterPost;
                    gridview.IsVisible = true;
                }
                if (fieldDataType == 0 && basicTypeOther == 13)
                {
                    gridview.GraspEditKind = GraspEditKind.SelectorEdit;
                    gridview.TypeName = "ftype";
                    gridview.Subjecttype = 0;
                    gridview.MaxLength = 200;
                    gridview.DataField = controlName.ToLower() + "_value";
                    gridview.DisplayField = controlName.ToLower() + "_name";
                    gridview.ModeName = "ftypeselectonly";
                    gridview.GroupName = "A";
                    gridview.IsReadOnly = alloweditAfterPost;
                    gridview.IsVisible = true;
                }
                if (fieldDataType == 0 && basicTypeOther == 14)
                {
                    gridview.GraspEditKind = GraspEditKind.SelectorEdit;
                    gridview.TypeName = "fmtype";
                    gridview.Subjecttype = 0;
                    gridview.MaxLength = 200;
                    gridview.DataField = controlName.ToLower() + "_value";
                    gridview.DisplayField = controlName.ToLower() + "_name";
                    gridview.ModeName = "ftypeselectonly";
                    gridview.GroupName = "A";
                    gridview.IsReadOnly = alloweditAfterPost;
                    gridview.IsVisible = true;
                }
                if (fieldDataType == 0 && basicTypeOther == 15)
                {
                    gridview.GraspEditKind = GraspEditKind.SelectorEdit;
                    gridview.TypeName = "stype";
                    gridview.Subjecttype = 0;
                    gridview.MaxLength = 200;
                    gridview.DataField = controlName.ToLower() + "_value";
                    gridview.DisplayField = controlName.ToLower() + "_name";
                    gridview.ModeName = "ftypeselectonly";
                    gridview.GroupName = "A";
                    gridview.IsReadOnly = alloweditAfterPost;
                    gridview.IsVisible = true;
                }
                if (fieldDataType == 0 && basicTypeOther == 17)
                {
                    gridview.GraspEditKind = GraspEditKind.SelectorEdit;
                    gridview.TypeName = "zctype";
                    gridview.Subjecttype = 0;
                    gridview.MaxLength = 200;
                    gridview.DataField = controlName.ToLower() + "_value";
                    gridview.DisplayField = controlName.ToLower() + "_name";
                    gridview.ModeName = "seachzctype";
                    gridview.GroupName = "A";
                    gridview.IsReadOnly = alloweditAfterPost;
                    gridview.IsVisible = true;
                }
                if (fieldDataType == 0 && basicTypeOther == 23)
                {
                    gridview.GraspEditKind = GraspEditKind.SelectorEdit;
                    gridview.TypeName = "pptype";
                    gridview.Subjecttype = 0;
                    gridview.MaxLength = 200;
                    gridview.DataField = controlName.ToLower() + "_value";
                    gridview.DisplayField = controlName.ToLower() + "_name";
                    gridview.ModeName = "seachzctype";
                    gridview.GroupName = "A";
                    gridview.IsReadOnly = alloweditAfterPost;
                    gridview.IsVisible = true;
                }
                if (fieldDataType == 0 && basicTypeOther == 24)
                {
                    gridview.GraspEditKind = GraspEditKind.SelectorEdit;
                    gridview.TypeName = "kwtype";
                    gridview.Subjecttype = 0;
                    gridview.MaxLength = 200;
                    gridview.DataField = controlName.ToLower() + "_value";
                    gridview.DisplayField = controlName.ToLower() + "_name";
                    gridview.ModeName = "seachzctype";
                    gridview.GroupName = "A";
                    gridview.IsReadOnly = alloweditAfterPost;
                    gridview.IsVisible = true;
                }

                // Number fields use the currency number type. Their length limit goes to
                // MaxByteLength, not MaxLength.
                if (fieldDataType == 1)
                {
                    gridview.GraspEditKind = GraspEditKind.NumberEdit;
                    gridview.GroupName = "A";
                    gridview.DataField = controlName.ToLower() + "_value";
                    gridview.MaxByteLength = len;
                    gridview.DecimalScale = digit;
                    gridview.NumberType = NumberType.Currency;
                    gridview.IsReadOnly = alloweditAfterPost;
                    gridview.IsVisible = true;
                }
                // Date fields use the Time value type.
                if (fieldDataType == 3)
                {
                    gridview.GraspEditKind = GraspEditKind.DateEdit;
                    gridview.GroupName = "A";
                    gridview.DataField = controlName.ToLower() + "_value";
                    gridview.ValueType = Galbenia.Windows.Controls.ValueType.Time;
                    gridview.IsReadOnly = alloweditAfterPost;
                    gridview.IsVisible = true;
                }
                #endregion
                gridview.Width = 110;
                // The label is cut to its last five characters, as in CreateDisplayHeaderControl.
                gridview.Label = label.Length > 5 ? label.Substring(label.Length - 5, 5) : label;
                controlList.Add(gridview);
                // Slots 1 to 5 reveal CustomPanel1 and slots 6 to 10 reveal CustomPanel2.
                // Positions above ten do not reveal either panel.
                if (idx >= 1 && idx <= 5 && isVisible != 0)
                {
                    form.CustomPanel1.IsVisible = true;
                }

                if (idx >= 6 && idx <= BASICINFO_COUNT && isVisible != 0)
                {
                    form.CustomPanel2.IsVisible = true;
                }
            }
            return controlList;
        }
        #endregion

        //防止销售发票先录数量后填充价格带来的问题。
        /// <summary>
        /// 清除列的用户输入标记并重设公式列是否保留用户输入
        /// </summary>
        /// <param name="sender">发生变化的列</param>
        /// <param name="eventArgs"></param>
        public static void RemoveTag(object sender, ColumnChangeEventArgs e)
        {
            // Runs when a column changes. It clears the "__<DataField>" mark in the row for every
            // expression column that does not keep user input. When the changed column is not
            // itself a formula column, it also decides again, for each editable formula number
            // column, whether to keep user input.
            IHashObject rowempty = e.RowData as IHashObject;
            foreach (Column column in (sender as Column).OwningGrid.Columns)
            {
                XWExpressionTextColumn columnc = column as XWExpressionTextColumn;
                if (columnc != null && !columnc.KeepUserInput)
                {
                    // Removing the "__"-prefixed key clears the mark this method treats as user
                    // input for that column.
                    rowempty.Remove("__" + columnc.DataField);
                }
                // For example, an editable formula "qty*price" gets KeepUserInput false when "qty"
                // changes and true when an unrelated column changes.
                if (IsFormatColumn(column) && !IsFormatColumn((sender as Column)))
                {
                    (column as XWNumberColumn).KeepUserInput = IsKeepUserInput((column as XWNumberColumn).Expression, (sender as Column).DataField);
                }
            }
        }

        /// <summary>
        /// True only for null or a zero-length string. A whitespace string, or a non-string value
        /// such as 0, counts as not empty.
        /// </summary>
        internal static bool IsNullOrEmpty(object value)
        {
            if (value == null)
            {
                return true;
            }

            return ((value.GetType() == typeof(string)) && (((string)value).Length == 0));
        }

        //判断是否是公式字段
        public static bool IsFormatColumn(Column column)
        {
            XWNumberColumn columnn = column as XWNumberColumn;
            // Only editable number columns with a non-empty formula count. Read-only formula
            // columns are excluded.
            if (columnn != null && columnn.IsFormulaColumn && columnn.Expression != "" && !columnn.IsReadOnly)
            {
                return true;
            }
            return false;
        }

        public static bool IsKeepUserInput(string exception, string datafield)
        {
            // The expression is split only on + - * / and parentheses, and each piece is compared
            // trimmed and without regard to case. For example, "a*(b+c)" against "B" returns
            // false. "round(qty)" yields "round" and "qty", so "qty" also returns false.
            string[] objs = exception.Split(new char[] { '+', '-', '*', '/', '(', ')' });

            foreach (string obj in objs)
            {
                if (obj.Trim().ToLower() == datafield.Trim().ToLower())
                {
                    return false;
                }
            }
            // True means the changed field is not an operand, so the user's value in the formula
            // column is kept.
            return true;
        }
        #region 加载自定义列
        /// <summary>
        /// 加载自定义列的数据
        /// </summary>
        /// <param name="row">详细数据行</param>
        /// <param name="dsfColumns">自定义列</param>
        public static void LoadCustomDetails(IHashObject row, IDictionary<string, IHashObject> dsfColumns)
        {
            // For each "xw_dsfN" column with a definition and a non-empty cell, replaces a
            // basic-type id with its display name from the base-info cache. The raw id is kept in
            // "xw_dsfNv", which GetDsfDetail reads back. Text columns and empty cells are left
            // unchanged.
            for (int i = 1; i <= BASICINFO_COUNT; i++)
            {
                string dsfFieldName = "xw_dsf" + i;
                string value = row.GetValue<string>(dsfFieldName, "");
                if (value == "")
                {
                    continue;
                }
                // Cells whose column has no definition in dsfColumns stay as they are.
                if (!dsfColumns.ContainsKey(dsfFieldName))
                {
                    continue;
                }

                IHashObject columnObj = dsfColumns[dsfFieldName];
                int basicTypeOther = columnObj.GetValue<int>("basictypeother", 0);
                // Only basic-type columns are translated. A second run on the same row would treat
                // the stored name as an id, so each row is processed once.
                if (basicTypeOther != 0)
                {
                    //基础信息则显示名称
                    string type = GetTypeName(basicTypeOther);
                    //自定义基础信息特殊处理一下
                    if (type == "self")
                    {
                        // User-created types are cached under the type id followed by the value.
                        // For example, type 100005 with value "12" looks up "10000512" in
                        // "selftype".
                        row[dsfFieldName] = AppUtilsClient.GetBaseInfoCacheKeyValue(type + "type", basicTypeOther.ToString() + value, type + "fullname");
                    }
                    else
                    {
                        // Built-in types look up the value directly, reading the
                        // "<prefix>fullname" field, for example "kfullname" for warehouses.
                        row[dsfFieldName] = AppUtilsClient.GetBaseInfoCacheKeyValue(type + "type", value, type + "fullname");
                    }
                    row[dsfFieldName + "v"] = value;
                }
            }
        }
        #endregion
    }
}
