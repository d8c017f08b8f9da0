using System.Collections.Generic;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The fields whose captions the user may rename (an editor's or a column's FieldsList): the
    /// codes are those that CarpaClient.Other.BaseTypeHelp.IniFieldsArray gives each field's
    /// caption and column under (a name here is the field's column name, or the caption's
    /// meaning: baddress is 单位地址, pycode 拼音码); flnull is the value of an editor that names
    /// no field.
    /// </summary>
    public enum FieldsList
    {
        flnull = 0,
        None = flnull, // a column that names no field (BillColumn.TextColumn's callers)
        afullname = 5,
        ausercode = 6,
        pfullname = 17,
        pusercode = 18,
        ppycode = 20,
        unit1 = 21,
        pmodel = 23,
        pbarcode = 30,
        bfullname = 57,
        busercode = 58,
        bname = 59,
        baddress = 61,
        btel = 62,
        baccount = 67,
        btaxcode = 69,
        bmobilphone = 76,
        efullname = 87,
        eusercode = 88,
        kfullname = 105,
        kusercode = 106,
        dfullname = 124,
        dusercode = 125,
        vfullname = 138,
        rfullname = 145,
        rusercode = 146,
        mfullname = 160,
        musercode = 161,
        zfullname = 169,
        zusercode = 170,
        cusercode = 180,
        cfullname = 181,
        fusercode = 191,
        ffullname = 192,
        fmusercode = 210,
        fmfullname = 211,
        susercode = 219,
        sfullname = 220,
        zcusercode = 242,
        zcfullname = 243,
        zcplatenumber = 246,
        fdusercode = 254,
        fdfullname = 255,
        fdpycode = 257,
        fdcusercode = 265,
        fdcfullname = 266,
        fdcpycode = 268,
        fduusercode = 276,
        fdufullname = 277,
        fdupycode = 279,
        lxusercode = 287,
        lxfullname = 288,
        fdausercode = 296,
        fdafullname = 297,
        fdapycode = 299,
        ppusercode = 307,
        ppfullname = 308,
        kwusercode = 318,
        kwfullname = 319,
        slfullname = 343,
        slusercode = 344,

        // No file numbers these codes (own codes after the table's highest, 386); the ag names
        // run in the order of BaseTypeHelp's category ranges, each category's first field before
        // the next one's, the fields taken from VSF after agPartnerName, agMaxFields last. One
        // code stays free before agPartnerName: BaseTypeHelp.GetBasicTypeByField gives VSF from
        // agPartnerName - 1 on, before it tests Extend3.
        acode = 387,
        bcode,
        dcode,
        ecode,
        eid,
        fcode,
        fdacode,
        fdccode,
        fdcode,
        fducode,
        kcode,
        kwparcode,
        pcode,
        ppcode,
        rcode,
        slparcode,
        vchcode,
        zcode,
        PropertyStandard,
        PusercodeGridColumn,
        PFullNameGridColumn,
        agContract,
        agSupCustomer,
        agSendQuantity,
        agGoods,
        agFalseQuantity,
        agBankDate,
        agINVInvoice,
        agAccountDesc,
        agINTBTOrder,
        agINTACCBT,
        agCalcTravelTon,
        agTransGoodsOrd,
        agContractGoodsOrd,
        agCashBank,
        agSampleCode,
        agFreightMonitor,
        agCarryOutTimeout,
        agTotalInsurance,
        agChequeStatus,
        agModifyGoodsOrd,
        agExtendField1,
        agExtendField2,
        agExtendField3,
        agPartnerName = agExtendField3 + 2,
        agTransPathName,
        agTransTonnage,
        agTransUnitPrice,
        agTransAmount,
        agLoadPlace,
        agUnloadPlace,
        agMaxFields,

        // No file numbers these codes (own codes after agMaxFields): the columns of the bill pages
        // (a list's goods columns, the kw columns, the warehouse columns, the sending warehouse,
        // the retail query columns, a bill's text column by default).
        PtypeUserCodeList,
        PtypeFullNameList,
        SizeUserCode,
        SizeFullName,
        KtypeUserCodeName,
        XWPlcForm,
        XWPlcFormName,
        Query,
        QueryFullName,
        Bill,

        // the bill pages' names of stated fields: the goods' code and full name (商品编号, 商品全名)
        PtypeUserCode = pusercode,
        PtypeFullName = pfullname,
        ProductUserCode = pusercode,
        ProductFullName = pfullname,
    }

    /// <summary>
    /// The category of a field (a FieldConfig's cBasicOrd): the ag codes in the order of
    /// BaseTypeHelp.GetBeginFieldsListOrd's switch.
    /// </summary>
    public enum BasicType
    {
        agBTDisplayField,
        agBTContract,
        agBTPartner,
        agBTSendBill,
        agBTGoods,
        agBTQuality,
        agBTRelDate,
        agBTVSF,
        agBTAccountTail,
        agBTINV,
        agBTINTBT,
        agBTINTACCBT,
        agBTNull,
        agBTUnweighed,
        agBTGoodsDispatch,
        agBTOverView,
        agBTCheckPage,
        agBTQualitySample,
        agBTFreight,
        agBTAbnormalEvent,
        agBTInsurance,
        agBTCheque,
        agBTModifyGoodsDispatch,
        agBTExtend1,
        agBTExtend2,
        agBTExtend3,

        // No file numbers these codes (own codes after the switch's last).
        Ptype,
        GoodsType,
        DocInfoTable,
        SizeGroup,
        String,
        None,
        SpType = Ptype, // 商品 (shangpin): the goods columns of the item sale bill
        // No file numbers these codes either: the sending warehouse's, a bill's text, kw and warehouse columns.
        XWPlcType = None + 1,
        Text,
        Kwtype,
        Ktype,
    }

    /// <summary>
    /// A field's caption, the caption shown for it (the user's, where renamed), its column and
    /// whether the user sees it.
    /// </summary>
    public class FieldItem
    {
        public string Caption { get; set; }

        public string DisplayCaption { get; set; }

        public string DatabaseName { get; set; }

        public bool UserVisible { get; set; }
    }

    /// <summary>
    /// A caption the user gave a field, as the server stores it (fieldconfig): the category
    /// (cBasicOrd) and the field's offset in it (cOffSet); cConfig once the user renamed it.
    /// </summary>
    public class FieldConfig
    {
        public int cBasicOrd { get; set; }

        public int cOffSet { get; set; }

        public string Caption { get; set; }

        public string DisplayCaption { get; set; }

        public bool cConfig { get; set; }
    }

    /// <summary>
    /// Entries by field; a field read before it was set gets an empty entry, kept from then on.
    /// </summary>
    public class FieldTable<T> where T : class, new()
    {
        readonly Dictionary<FieldsList, T> items = new Dictionary<FieldsList, T>();

        public T this[FieldsList field]
        {
            get
            {
                T item;
                if (!items.TryGetValue(field, out item))
                {
                    item = new T();
                    items[field] = item;
                }
                return item;
            }
            set { items[field] = value; }
        }
    }

    /// <summary>
    /// The client's tables of fields: each field's captions and column (AFieldsArray) and the
    /// captions the user gave (FFieldConfig).
    /// </summary>
    public static class FieldHelp
    {
        static readonly FieldTable<FieldItem> fieldsArray = new FieldTable<FieldItem>();
        static readonly FieldTable<FieldConfig> fieldConfig = new FieldTable<FieldConfig>();

        public static FieldTable<FieldItem> AFieldsArray
        {
            get { return fieldsArray; }
        }

        public static FieldTable<FieldConfig> FFieldConfig
        {
            get { return fieldConfig; }
        }
    }

    /// <summary>
    /// The caption an editor shows once the user renamed its field.
    /// </summary>
    public static class BaseFieldCaptionHelper
    {
        /// <summary>
        /// The label for the caption the user gave (text); fieldCaption is what the editor keeps
        /// as the user's caption (its HHHint): empty for an empty text, whose label is then the
        /// field's own caption.
        /// </summary>
        public static string GetCaption(string text, TextEditBase edit, out string fieldCaption)
        {
            fieldCaption = (text ?? string.Empty).Trim();
            if (fieldCaption.Length > 0) return fieldCaption;
            return FieldHelp.AFieldsArray[edit.FieldsList].Caption ?? edit.Label;
        }
    }
}
