/*
 * Two pickers for the page ~/Common/BtypeSelector.gaml. BKTypeSelector sends the caption type and
 * a BTypeLx of "1", reports base info type "2", never blocks the search, and lets SelectorAppUtils
 * add parameters from the owning edit's form. WdBKTypeSelector keeps all of that, but it writes a
 * pick into a grid row itself and returns the picked row.
 */
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using System.Windows.Controls;
namespace CarpaClient.Common
{
    public class BKTypeSelector : BaseTypeSelector
    {
        public override IHashObject RequireData()
        {
            return (action as BtypeSelectorAction).ReturnRowData;
        }
        /// <summary>
        /// 控制标题显示(同 BtypeColumnSelector.captionType)：随选择页参数 captiontype 送给往来单位选择页
        /// </summary>
        public CarpaServer.Utils.Proxy.BtypeTypeEnum captionType { get; set; }

        public override string RequirePageName()
        {
            // OwningEdit is used here without a null check, so it must be set before the page name
            // is asked for.
            OwningEdit.SelectorPageParams["captiontype"] = captionType;
            OwningEdit.SelectorPageParams["BTypeLx"] = "1";
            return "~/Common/BtypeSelector.gaml";
        }

        protected override string RequireBaseInfoType()
        {
            return "2";
        }
        protected override bool BeforSearch()
        {
            return true;
        }

        protected override void SetOtherRequestParams(IHashObject Params)
        {
            if (OwningEdit == null) return;
            new SelectorAppUtils(OwningEdit.Form).StypeAddParams(Params);
        }
    }
    /// <summary>
    /// BTypeSelector在columnEdit时的特殊处理
    /// </summary>
    public class WdBKTypeSelector : BKTypeSelector
    {
        protected override object DoSelectorSelected(Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            BtypeSelectorAction r = e.Form.Action as BtypeSelectorAction;
            IHashObject h = r.ReturnRowData;
            IHashObject o = new HashObject();
            // A selected row is copied whole into o, so ModifySelectedRowData gets every column,
            // with only the id field (from typeid) and the name field (from fullname, empty if
            // absent) replaced.
            if (this.OwningGrid.SelectedRowData != null)
            {
                this.OwningGrid.SelectedRowData.CopyTo(o);
                o[OwningEdit.DataField] = h.GetValue<string>("typeid");
                o[OwningEdit.DisplayField] = h.GetValue<string>("fullname", string.Empty);
                this.OwningGrid.ModifySelectedRowData(o);
            }
            else
            {
                XWSelectorEdit se = this.OwningEdit;
                o[OwningEdit.DataField] = h.GetValue<string>("typeid");
                o[OwningEdit.DisplayField] = h.GetValue<string>("fullname", string.Empty);
                this.OwningEdit.Selector.OwningGrid.ModifySelectedRowData(o);
            }
            return h;
        }
    }
}
