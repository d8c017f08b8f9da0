/*
 * Extends MoneyBillService_4. It keeps the header fields built by that base class, but replaces
 * the PHID field's options with three choices. It also builds a new four-column grid, which
 * replaces the grid field list stored by the base class under "InfoGridField".
 */
using Galbenia.Web.Script;

namespace CarpaServer.vch
{
    /// <summary>付款单椐Service</summary>
    public class MoneyBillService_66 : MoneyBillService_4
    {
        public MoneyBillService_66(Galbenia.Web.Ajax.PageService pgService, string strVchType)
            : base(pgService, strVchType) { }

        /// <summary>初始化单据表头数据域（只被调用1次）</summary>
        protected override void InitializeHead()
        {
            base.InitializeHead();

            // Reads the list stored by base.InitializeHead. If the entry is missing or is not an
            // IHashObjectList, nothing is changed.
            IHashObjectList items = _Service.Context["InfoHeadField"] as IHashObjectList;
            if (items == null)
                return;
            foreach (IHashObject item in items)
            {
                if ((string)item["name"] == "PHID")
                {
                    // Options are value=label pairs separated by commas. The change is made in
                    // place on every item named PHID.
                    item["tag"] = "7=采购付款,8=预付账款,9=其他付款";
                }
            }
            // This writes back the same list reference whose items were edited above.
            _Service.Context["InfoHeadField"] = items;
        }

        /// <summary>初始化单据主表格的字段（只被调用1次）</summary>
        protected override void InitializeGrid()
        {
            // The base grid setup runs first, but the list built here replaces whatever it stored
            // under "InfoGridField".
            base.InitializeGrid();

            IHashObjectList grid_items = new HashObjectList();
            IHashObject item = new HashObject();

            // Type codes differ by column: "0" for the two account columns, "2" for total and "1"
            // for comment. Only the two account columns set a width.
            item["type"] = "0";
            item["datafield"] = "usercode";
            item["label"] = "付款账户编号";
            item["tag"] = "";
            item["visible"] = "1";
            item["readonly"] = "0";
            item["mustinput"] = "1";
            item["width"] = 100;
            grid_items.Add(item);

            item = new HashObject();
            item["type"] = "0";
            item["datafield"] = "fullname";
            item["label"] = "付款账户名称";
            item["tag"] = "";
            item["visible"] = "1";
            item["readonly"] = "0";
            item["mustinput"] = "1";
            item["width"] = 100;
            grid_items.Add(item);

            item = new HashObject();
            item["type"] = "2";
            item["datafield"] = "total";
            item["label"] = "金额";
            item["tag"] = "";
            item["visible"] = "1";
            item["readonly"] = "0";
            item["mustinput"] = "0";
            grid_items.Add(item);

            item = new HashObject();
            item["type"] = "1";
            item["datafield"] = "comment";
            item["label"] = "备注";
            item["tag"] = "";
            item["visible"] = "1";
            item["readonly"] = "0";
            item["mustinput"] = "0";
            grid_items.Add(item);

            _Service.Context["InfoGridField"] = grid_items;
        }
    }
}
