/*
 * Maps each field in the FieldsList enumeration to the BasicType block it belongs to and back, and
 * loads per-field display settings from the server into the shared FieldHelp tables. Each block is
 * a run of consecutive enum ordinals. GetBeginFieldsListOrd gives a block's first ordinal, and
 * GetEndFieldList gives its last one, which is two below the next block's start. A field's
 * position is therefore stored as a (basic type ordinal, offset) pair: the two
 * GetOffSetOrFieldsList overloads convert between that pair and the FieldsList value. IniBaseType
 * depends on the (type, offset) to field conversion to place each server row into
 * FieldHelp.FFieldConfig and FieldHelp.AFieldsArray.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Other.Proxy;


namespace CarpaClient.Other
{
    public partial class BaseTypeHelp
    {
        /// <summary>
        /// 初始化数值字段类型
        /// </summary>
        public static void IniBaseType()
        {
            // The request object holds zero values for the numeric keys and placeholder text for
            // the string keys. It is passed to Rfieldconfig, and the rows that come back describe
            // which fields are configured.
            BaseTypeModifyServiceProxy BaseTypeProxy = new BaseTypeModifyServiceProxy();
            IHashObject aHashObject = new HashObject();
            aHashObject["basicord"] = 0;
            aHashObject["offset"] = 0;
            aHashObject["displaycaption"] = "00000";
            aHashObject["digital"] = 0;
            aHashObject["colwidth"] = 0;
            aHashObject["caption"] = "";
            aHashObject["alignment"] = 0;
            aHashObject["displayformat"] = 0;
            IList baseTypeList = BaseTypeProxy.Rfieldconfig(aHashObject);

            // Resets every entry from 1 through agMaxFields before any server rows are applied, so
            // a field the server does not return stays unconfigured with an empty caption. Index 0
            // is not touched.
            for (int i = 1; i <= (int)FieldsList.agMaxFields; i++ )
            {
                FieldConfig aFieldConfig = new FieldConfig();
                aFieldConfig.cBasicOrd = 0;
                aFieldConfig.cOffSet = 0;
                aFieldConfig.DisplayCaption = "";
                aFieldConfig.cConfig = false;
                FieldHelp.FFieldConfig[(FieldsList)i] = aFieldConfig;
            }
            // When the proxy returns null, only the reset above takes effect and every field ends
            // up unconfigured.
            if(baseTypeList != null)
            {
                int basicOrd;
                int offSet;
                FieldsList aFieldsList;

                // Each element is cast to IHashObject by the foreach. An element of any other type
                // raises InvalidCastException partway through, leaving earlier rows applied.
                foreach(IHashObject rowHashObj in baseTypeList)
                {
                    basicOrd = rowHashObj.GetValue<int>("basicord", 0);
                    offSet = rowHashObj.GetValue<int>("offset", 0);
                    // Turns the stored pair back into a field. For example, a basicord equal to
                    // agBTPartner with offset 3 yields agSupCustomer + 3. A basicord that matches
                    // no case starts at 0, so the offset alone becomes the field.
                    aFieldsList = GetOffSetOrFieldsList(basicOrd,offSet);
                    // Rows that resolve to ordinal 0 or below are skipped. Such a result comes
                    // from an unknown type with offset 0, or from a negative offset.
                    if (aFieldsList > 0)
                    {
                        FieldHelp.FFieldConfig[aFieldsList].cBasicOrd = basicOrd;
                        FieldHelp.FFieldConfig[aFieldsList].cOffSet = offSet;
                        FieldHelp.FFieldConfig[aFieldsList].cConfig = true;
                        // The caption is written to both FFieldConfig and AFieldsArray so the two
                        // tables show the same text for the field.
                        FieldHelp.FFieldConfig[aFieldsList].DisplayCaption = rowHashObj.GetValue<string>("displaycaption", "");

                        FieldHelp.AFieldsArray[aFieldsList].DisplayCaption = rowHashObj.GetValue<string>("displaycaption", "");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the field's position inside its own block: the field ordinal minus the start of
        /// the block that GetBasicTypeByField picks. For example, agSupCustomer + 3 resolves to
        /// agBTPartner, whose block starts at agSupCustomer, giving 3. A field classified as
        /// agBTNull is measured from agContract - 1.
        /// </summary>
        public static int GetOffSetOrFieldsList(FieldsList fieldsList)
        {
           return (int)fieldsList - GetBeginFieldsListOrd(GetBasicTypeByField(fieldsList));
        }

        /// <summary>
        /// This is the inverse of the single-argument overload: block start plus offset. The basic
        /// type ordinal is cast straight to BasicType, so an undefined ordinal falls to the default
        /// case and starts at 0. No check keeps the result inside the block or below agMaxFields.
        /// </summary>
        public static FieldsList GetOffSetOrFieldsList(int nBasicOrd,int nOffSet)
        {
            return (FieldsList)(GetBeginFieldsListOrd((BasicType)nBasicOrd) + nOffSet);
        }
        /// <summary>
        /// 根据字段找到它所在的基本类型
        /// </summary>
        /// <param name="AFieldsList"></param>
        /// <returns></returns>
        public static BasicType GetBasicTypeByField(FieldsList AFieldsList)
        {
            BasicType ABasicType;

            // Adjacent ranges share an endpoint, because each test runs from one start - 1 to the
            // next start - 1, so the first matching branch wins. For example, agSupCustomer - 1
            // passes both the Contract and the Partner tests and is classified as agBTContract,
            // while agSupCustomer itself fails the first test and becomes agBTPartner. Reordering
            // these branches changes which type owns each boundary value.
            if ((AFieldsList >= FieldsList.agContract - 1) && (AFieldsList <= FieldsList.agSupCustomer - 1))
                ABasicType = BasicType.agBTContract;
            else if ((AFieldsList >= FieldsList.agSupCustomer - 1) && (AFieldsList <= FieldsList.agSendQuantity - 1))
                ABasicType = BasicType.agBTPartner;
            else if ((AFieldsList >= FieldsList.agSendQuantity - 1) && (AFieldsList <= FieldsList.agGoods - 1))
                ABasicType = BasicType.agBTSendBill;
            else if ((AFieldsList >= FieldsList.agGoods - 1) && (AFieldsList <= FieldsList.agFalseQuantity - 1))
                ABasicType = BasicType.agBTGoods;
            else if ((AFieldsList >= FieldsList.agFalseQuantity - 1) && (AFieldsList <= FieldsList.agBankDate - 1))
                ABasicType = BasicType.agBTQuality;
            else if ((AFieldsList >= FieldsList.agPartnerName - 1) && (AFieldsList <= FieldsList.agMaxFields + 1))
                ABasicType = BasicType.agBTVSF;
            else if ((AFieldsList >= FieldsList.agBankDate - 1) && (AFieldsList <= FieldsList.agINVInvoice - 1))
                ABasicType = BasicType.agBTRelDate;
            else if ((AFieldsList >= FieldsList.agINVInvoice - 1) && (AFieldsList <= FieldsList.agAccountDesc - 1))
                ABasicType = BasicType.agBTINV;
            else if ((AFieldsList >= FieldsList.agAccountDesc - 1) && (AFieldsList <= FieldsList.agINTBTOrder - 1))
                ABasicType = BasicType.agBTAccountTail;
            else if ((AFieldsList >= FieldsList.agINTBTOrder - 1) && (AFieldsList <= FieldsList.agINTACCBT - 1))
                ABasicType = BasicType.agBTINTBT;
            else if ((AFieldsList >= FieldsList.agINTACCBT - 1) && (AFieldsList <= FieldsList.agCalcTravelTon - 1))
                ABasicType = BasicType.agBTINTACCBT;
            else if ((AFieldsList >= FieldsList.agCalcTravelTon - 1) && (AFieldsList <= FieldsList.agTransGoodsOrd - 1))
                ABasicType = BasicType.agBTUnweighed;
            else if ((AFieldsList >= FieldsList.agTransGoodsOrd - 1) && (AFieldsList <= FieldsList.agContractGoodsOrd - 1))
                ABasicType = BasicType.agBTGoodsDispatch;
            else if ((AFieldsList >= FieldsList.agContractGoodsOrd - 1) && (AFieldsList <= FieldsList.agCashBank - 1))
                ABasicType = BasicType.agBTOverView;
            else if ((AFieldsList >= FieldsList.agCashBank - 1) && (AFieldsList <= FieldsList.agSampleCode - 1))
                ABasicType = BasicType.agBTCheckPage;
            else if ((AFieldsList >= FieldsList.agSampleCode - 1) && (AFieldsList <= FieldsList.agFreightMonitor - 1))
                ABasicType = BasicType.agBTQualitySample;
            else if ((AFieldsList >= FieldsList.agFreightMonitor - 1) && (AFieldsList <= FieldsList.agCarryOutTimeout - 1))
                ABasicType = BasicType.agBTFreight;
            else if ((AFieldsList >= FieldsList.agCarryOutTimeout - 1) && (AFieldsList <= FieldsList.agTotalInsurance - 1))
                ABasicType = BasicType.agBTAbnormalEvent;
            else if ((AFieldsList >= FieldsList.agTotalInsurance - 1) && (AFieldsList <= FieldsList.agChequeStatus - 1))
                ABasicType = BasicType.agBTInsurance;
            else if ((AFieldsList >= FieldsList.agChequeStatus - 1) && (AFieldsList <= FieldsList.agModifyGoodsOrd - 1))
                ABasicType = BasicType.agBTCheque;
            else if ((AFieldsList >= FieldsList.agModifyGoodsOrd - 1) && (AFieldsList <= FieldsList.agExtendField1 - 1))
                ABasicType = BasicType.agBTModifyGoodsDispatch;
            else if ((AFieldsList >= FieldsList.agExtendField1 - 1) && (AFieldsList <= FieldsList.agExtendField2 - 1))
                ABasicType = BasicType.agBTExtend1;
            else if ((AFieldsList >= FieldsList.agExtendField2 - 1) && (AFieldsList <= FieldsList.agExtendField3 - 1))
                ABasicType = BasicType.agBTExtend2;
            else if ((AFieldsList >= FieldsList.agExtendField3 - 1) && (AFieldsList <= FieldsList.agPartnerName - 1))
                ABasicType = BasicType.agBTExtend3;
            else
                ABasicType = BasicType.agBTNull;

            // Values outside every range, such as ordinals below agContract - 1, fall through to
            // agBTNull.
            return ABasicType;
        }
        /// <summary>
        /// 基类资料的起始项目序号
        /// </summary>
        /// <param name="ABasicType"></param>
        /// <returns></returns>
        public static FieldsList GetBeginFieldList(BasicType ABasicType)
        {
            FieldsList aFieldsList;
            // This is the same start ordinal as GetBeginFieldsListOrd, cast to the enum, so an
            // unmatched type gives field 0.
            aFieldsList = (FieldsList)GetBeginFieldsListOrd(ABasicType);
            return aFieldsList;
        }

        public static int GetBeginFieldsListOrd(BasicType ABasicType)
        {
            int AFieldsListOrd = 0;
            switch (ABasicType)
            {
                // agBTDisplayField shares its start with agBTContract. Combined with its end at
                // agMaxFields in GetEndFieldList, it spans the whole field list from agContract
                // onward.
                case BasicType.agBTDisplayField:
                    AFieldsListOrd = (int)FieldsList.agContract;
                    break;
                case BasicType.agBTContract:
                    AFieldsListOrd = (int)FieldsList.agContract;
                    break;
                case BasicType.agBTPartner:
                    AFieldsListOrd = (int)FieldsList.agSupCustomer;
                    break;
                case BasicType.agBTSendBill:
                    AFieldsListOrd = (int)FieldsList.agSendQuantity;
                    break;
                case BasicType.agBTGoods:
                    AFieldsListOrd = (int)FieldsList.agGoods;
                    break;
                case BasicType.agBTQuality:
                    AFieldsListOrd = (int)FieldsList.agFalseQuantity;
                    break;
                case BasicType.agBTRelDate:
                    AFieldsListOrd = (int)FieldsList.agBankDate;
                    break;
                case BasicType.agBTVSF:
                    AFieldsListOrd = (int)FieldsList.agPartnerName;
                    break;
                case BasicType.agBTAccountTail:
                    AFieldsListOrd = (int)FieldsList.agAccountDesc;
                    break;
                case BasicType.agBTINV:
                    AFieldsListOrd = (int)FieldsList.agINVInvoice;
                    break;
                case BasicType.agBTINTBT:
                    AFieldsListOrd = (int)FieldsList.agINTBTOrder;
                    break;
                case BasicType.agBTINTACCBT:
                    AFieldsListOrd = (int)FieldsList.agINTACCBT;
                    break;
                // agBTNull starts one below agContract. This matches the lowest value
                // GetBasicTypeByField assigns to agBTContract, and it is the base used when
                // measuring offsets for unclassified fields.
                case BasicType.agBTNull:
                    AFieldsListOrd = (int)FieldsList.agContract - 1;
                    break;
                case BasicType.agBTUnweighed:
                    AFieldsListOrd = (int)FieldsList.agCalcTravelTon;
                    break;
                case BasicType.agBTGoodsDispatch:
                    AFieldsListOrd = (int)FieldsList.agTransGoodsOrd;
                    break;
                case BasicType.agBTOverView:
                    AFieldsListOrd = (int)FieldsList.agContractGoodsOrd;
                    break;
                case BasicType.agBTCheckPage:
                    AFieldsListOrd = (int)FieldsList.agCashBank;
                    break;
                case BasicType.agBTQualitySample:
                    AFieldsListOrd = (int)FieldsList.agSampleCode;
                    break;
                case BasicType.agBTFreight:
                    AFieldsListOrd = (int)FieldsList.agFreightMonitor;
                    break;
                case BasicType.agBTAbnormalEvent:
                    AFieldsListOrd = (int)FieldsList.agCarryOutTimeout;
                    break;
                case BasicType.agBTInsurance:
                    AFieldsListOrd = (int)FieldsList.agTotalInsurance;
                    break;
                case BasicType.agBTCheque:
                    AFieldsListOrd = (int)FieldsList.agChequeStatus;
                    break;
                case BasicType.agBTModifyGoodsDispatch:
                    AFieldsListOrd = (int)FieldsList.agModifyGoodsOrd;
                    break;
                case BasicType.agBTExtend1:
                    AFieldsListOrd = (int)FieldsList.agExtendField1;
                    break;
                case BasicType.agBTExtend2:
                    AFieldsListOrd = (int)FieldsList.agExtendField2;
                    break;
                case BasicType.agBTExtend3:
                    AFieldsListOrd = (int)FieldsList.agExtendField3;
                    break;
                // An unlisted type starts at 0, which makes GetOffSetOrFieldsList(type, offset)
                // return the offset itself as the field.
                default:
                    AFieldsListOrd = 0;
                    break;
            }
            return AFieldsListOrd;
        }

        /// <summary>
        /// 基类资料的结束项目序号
        /// </summary>
        /// <param name="ABasicType"></param>
        /// <returns></returns>
        public static FieldsList GetEndFieldList(BasicType ABasicType)
        {
            FieldsList aFieldsList;

            // Each block ends two below the start of the next block in this sequence, so the
            // ordinal just before each block start belongs to neither range here. For example,
            // agBTContract covers agContract through agSupCustomer - 2.
            switch (ABasicType)
            {
                case BasicType.agBTContract:
                    aFieldsList = FieldsList.agSupCustomer - 2;
                    break;
                case BasicType.agBTPartner:
                    aFieldsList = FieldsList.agSendQuantity - 2;
                    break;
                case BasicType.agBTSendBill:
                    aFieldsList = FieldsList.agGoods - 2;
                    break;
                case BasicType.agBTGoods:
                    aFieldsList = FieldsList.agFalseQuantity - 2;
                    break;
                case BasicType.agBTQuality:
                    aFieldsList = FieldsList.agBankDate - 2;
                    break;
                case BasicType.agBTRelDate:
                    aFieldsList = FieldsList.agINVInvoice - 2;
                    break;
                // agBTVSF, agBTNull and agBTDisplayField have no following block and run up to
                // agMaxFields.
                case BasicType.agBTVSF:
                    aFieldsList = FieldsList.agMaxFields;
                    break;
                case BasicType.agBTINV:
                    aFieldsList = FieldsList.agAccountDesc - 2;
                    break;
                case BasicType.agBTAccountTail:
                    aFieldsList = FieldsList.agINTBTOrder - 2;
                    break;
                case BasicType.agBTINTBT:
                    aFieldsList = FieldsList.agINTACCBT - 2;
                    break;
                case BasicType.agBTINTACCBT:
                    aFieldsList = FieldsList.agCalcTravelTon - 2;
                    break;
                case BasicType.agBTNull:
                    aFieldsList = FieldsList.agMaxFields;
                    break;
                case BasicType.agBTDisplayField:
                    aFieldsList = FieldsList.agMaxFields;
                    break;
                case BasicType.agBTUnweighed:
                    aFieldsList = FieldsList.agTransGoodsOrd - 2;
                    break;
                case BasicType.agBTGoodsDispatch:
                    aFieldsList = FieldsList.agContractGoodsOrd - 2;
                    break;
                case BasicType.agBTOverView:
                    aFieldsList = FieldsList.agCashBank - 2;
                    break;
                case BasicType.agBTCheckPage:
                    aFieldsList = FieldsList.agSampleCode - 2;
                    break;
                case BasicType.agBTQualitySample:
                    aFieldsList = FieldsList.agFreightMonitor - 2;
                    break;
                case BasicType.agBTFreight:
                    aFieldsList = FieldsList.agCarryOutTimeout - 2;
                    break;
                case BasicType.agBTAbnormalEvent:
                    aFieldsList = FieldsList.agTotalInsurance - 2;
                    break;
                case BasicType.agBTInsurance:
                    aFieldsList = FieldsList.agChequeStatus - 2;
                    break;
                case BasicType.agBTCheque:
                    aFieldsList = FieldsList.agModifyGoodsOrd - 2;
                    break;
                case BasicType.agBTModifyGoodsDispatch:
                    aFieldsList = FieldsList.agExtendField1 - 2;
                    break;
                case BasicType.agBTExtend1:
                    aFieldsList = FieldsList.agExtendField2 - 2;
                    break;
                case BasicType.agBTExtend2:
                    aFieldsList = FieldsList.agExtendField3 - 2;
                    break;
                case BasicType.agBTExtend3:
                    aFieldsList = FieldsList.agPartnerName - 2;
                    break;
                default:
                    // An unlisted type is passed to UIUtils.CheckError with true and a message. If
                    // that call returns, agMaxFields is used as the end.
                    UIUtils.CheckError(true, "GetEndFieldList中参数未指定ABasicType");
                    aFieldsList = FieldsList.agMaxFields;
                    break;
            }
            return aFieldsList;
        }
        /// <summary>
        /// 非基类字段
        /// </summary>
        /// <param name="fieldsList"></param>
        /// <returns></returns>
        public static bool IsNotBasicField(FieldsList fieldsList)
        {
            // True for fields from agPartnerName through agMaxFields, and for ordinals from 0
            // through agContract - 1 that come before the first basic block. The int cast lets the
            // lower bound be compared against the literal 0.
            return ((fieldsList >= FieldsList.agPartnerName && fieldsList <= FieldsList.agMaxFields)
                || ((int)fieldsList >= 0 && fieldsList <= FieldsList.agContract - 1));
        }

        /// <summary>
        /// 从VSF中取值的字段
        /// </summary>
        /// <param name="fieldsList"></param>
        /// <returns></returns>
        public static bool IsVsfField(FieldsList fieldsList)
        {
            // Membership is a fixed set of six fields rather than a range, so it is independent of
            // the agBTVSF range in GetBasicTypeByField. The list is rebuilt on every call.
            IList<FieldsList> vsfFieldList = new List<FieldsList>();

            vsfFieldList.Add(FieldsList.agTransPathName);
            vsfFieldList.Add(FieldsList.agTransTonnage);
            vsfFieldList.Add(FieldsList.agTransUnitPrice);
            vsfFieldList.Add(FieldsList.agTransAmount);
            vsfFieldList.Add(FieldsList.agLoadPlace);
            vsfFieldList.Add(FieldsList.agUnloadPlace);

            return vsfFieldList.Contains(fieldsList);
        }
    }
}
