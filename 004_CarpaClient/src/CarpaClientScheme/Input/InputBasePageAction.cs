using System;
using System.Collections.Generic;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using GraspControls;

namespace CarpaClientScheme.Input
{
    /// <summary>
    /// The condition dialog of the reports: PageParams["mode"] (an InputMode) names the selectors
    /// and the date part it shows; OK puts what was chosen into result (each selector's id, full
    /// name and caption, "begindate"/"enddate", "lable" and "datemode"), which the caller hands
    /// to the report it opens.
    /// </summary>
    public class InputBasePageAction : PageAction<InputBasePageForm>
    {
        public IHashObject result = new HashObject();

        InputMode mode;

        public InputBasePageAction()
        {
        }

        public InputBasePageAction(InputBasePageForm form)
            : base(form)
        {
        }

        protected override InputBasePageForm CreateForm()
        {
            return GamlReader.LoadForm<InputBasePageForm>("Input/InputBasePage.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            mode = PageParams.GetValue<InputMode>("mode", null) ?? new InputMode();
            List<string> shown = new List<string>();
            foreach (InputUnit unit in mode.Units)
            {
                string name = SelectorName(unit);
                if (name != null) shown.Add(name);
            }
            foreach (GraspXWSelectorEdit selector in Form.Selectors)
            {
                selector.IsVisible = shown.Contains(selector.Name);
                string caption = PageParams.GetValue<string>(selector.Name.ToLower() + "lable", "");
                if (caption != "") selector.Label = caption;
            }
            Form.BaseTypePanel.IsVisible = shown.Count > 0;
            foreach (string key in mode.ModeName.Keys)
            {
                GraspXWSelectorEdit selector = Form.FindControl<GraspXWSelectorEdit>(key);
                string modeName = mode.ModeName.GetValue<string>(key);
                if (selector != null && !string.IsNullOrEmpty(modeName)) selector.ModeName = modeName;
            }
            switch (mode.DataMode)
            {
                case InputDataMode.None:
                case InputDataMode.NoDate:
                    Form.DataPanel.IsVisible = false;
                    break;
                case InputDataMode.DateSingle:
                case InputDataMode.SingleDate:
                case InputDataMode.OneDate:
                case InputDataMode.Date:
                    Form.DataPanel.IsVisible = true;
                    Form.BeginDate.IsVisible = true;
                    Form.EndDate.IsVisible = false;
                    break;
                default:
                    Form.DataPanel.IsVisible = true;
                    Form.BeginDate.IsVisible = true;
                    Form.EndDate.IsVisible = true;
                    break;
            }
            foreach (string key in mode.CaptionName.Keys)
            {
                string caption = mode.CaptionName.GetValue<string>(key);
                if (key == "DateCaption") Form.BeginDate.Label = caption;
                else if (key == "DateGroupName") Form.DataPanel.Caption = caption;
                else
                {
                    // "PTypeName" names the caption of the selector "Ptype".
                    GraspXWSelectorEdit selector = Form.FindControl<GraspXWSelectorEdit>(key.Substring(0, 1) + key.Substring(1).Replace("Name", "").ToLower());
                    if (selector != null) selector.Label = caption;
                }
            }
        }

        internal void DoOK(object sender, CancelEventArgs e)
        {
            if (Form.DataPanel.IsVisible)
            {
                UIUtils.CheckError(Form.BeginDate.Date == null && Form.BeginDate.IsVisible, "请输入开始时间！");
                UIUtils.CheckError(Form.EndDate.Date == null && Form.EndDate.IsVisible, "请输入结束时间！");
                UIUtils.CheckError(Form.BeginDate.Date > Form.EndDate.Date && Form.BeginDate.IsVisible && Form.EndDate.IsVisible, "开始时间不能大于结束时间！");
            }
            PageParams.CopyTo(result);
            result.Remove("mode");
            result["lable"] = mode.Lable;
            result["datemode"] = mode.DataMode;
            if (Form.DataPanel.IsVisible)
            {
                result["begindate"] = Form.BeginDate.Text;
                if (Form.EndDate.IsVisible) result["enddate"] = Form.EndDate.Text;
            }
            foreach (GraspXWSelectorEdit selector in Form.Selectors)
            {
                if (!selector.IsVisible) continue;
                string value = selector.Value == null ? "" : selector.Value.ToString();
                result[selector.DataField] = value == "" && !mode.NoChooseReturnEnpty ? "00000" : value;
                result[selector.DisplayField] = string.IsNullOrEmpty(selector.Text) && !mode.NoChooseReturnEnpty ? "全部" + selector.Label : selector.Text;
                result[LableKey(selector.DataField)] = selector.Label;
            }
        }

        /// <summary>
        /// The key of a selector's caption in the result: "ptypeid" gives "plable", "ktypeid2" "klable2".
        /// </summary>
        internal static string LableKey(string dataField)
        {
            int at = dataField.IndexOf("typeid", StringComparison.Ordinal);
            return at < 0 ? dataField + "lable" : dataField.Substring(0, at) + "lable" + dataField.Substring(at + 6);
        }

        static readonly Dictionary<string, string> selectorNames = new Dictionary<string, string>
        {
            { "ptype", "Ptype" }, { "goods", "Ptype" }, { "product", "Ptype" }, { "商品", "Ptype" }, { "商品名称", "Ptype" }, { "商品编码", "Ptype" }, { "material", "Ptype" }, { "producttype", "Ptype" },
            { "btype", "Btype" }, { "bt", "Btype" }, { "client", "Btype" }, { "unit", "Btype" }, { "往来单位", "Btype" }, { "客户", "Btype" }, { "business", "Btype" }, { "businesstype", "Btype" }, { "relatedcompanyunit", "Btype" }, { "btypeunit", "Btype" },
            { "ktype", "Ktype" }, { "kt", "Ktype" }, { "stock", "Ktype" }, { "store", "Ktype" }, { "storehouse", "Ktype" }, { "warehouse", "Ktype" }, { "wh", "Ktype" }, { "depot", "Ktype" }, { "仓库", "Ktype" }, { "kindtype", "Ktype" }, { "storetype", "Ktype" }, { "stockunit", "Ktype" }, { "ktypeunit", "Ktype" }, { "searchktype", "Ktype" }, { "selectktype", "Ktype" },
            { "ktype2", "Ktype2" }, { "kindtype2", "Ktype2" },
            { "etype", "Etype" }, { "employee", "Etype" }, { "person", "Etype" }, { "staff", "Etype" }, { "经手人", "Etype" }, { "业务员", "Etype" }, { "owner", "Etype" }, { "emptype", "Etype" }, { "entitytype", "Etype" }, { "etypeunit", "Etype" }, { "searchetype", "Etype" },
            { "etype2", "Etype2" },
            { "dtype", "Dtype" }, { "dept", "Dtype" }, { "dep", "Dtype" }, { "department", "Dtype" }, { "dpartment", "Dtype" }, { "部门", "Dtype" },
            { "atype", "Atype" }, { "rtype", "Rtype" }, { "sltype", "SLtype" }, { "vchtype", "Vtype" }, { "billtype", "Vtype" }, { "accounttype", "Atype" }, { "regiontype", "Rtype" },
            { "lxtype", "LXtype" },
        };

        /// <summary>
        /// The selector of the dialog that stands for a unit (Ptype for Ptype, PTypeID, EN_PTYPE,
        /// 商品, ...); null for a unit that is no selector.
        /// </summary>
        internal static string SelectorName(InputUnit unit)
        {
            string key = unit.ToString().ToLower();
            if (key.StartsWith("en_")) key = key.Substring(3);
            key = key.Replace("_", "");
            if (key.EndsWith("id")) key = key.Substring(0, key.Length - 2);
            if (key.StartsWith("unit") && key.Length > 4) key = key.Substring(4);
            string name;
            return selectorNames.TryGetValue(key, out name) ? name : null;
        }
    }
}
