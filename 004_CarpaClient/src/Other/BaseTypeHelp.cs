/*
 * Fills the shared FieldHelp.AFieldsArray table with the captions, display captions, database
 * column names and visibility flags of the field entries used across the client. IniFieldsArray
 * works through one block per kind of record. It addresses each entry by an integer cast to the
 * FieldsList enum and hands it to one of the private SetField or SetCaption overloads. All
 * SetField overloads end in one writer that sets Caption, DisplayCaption and DatabaseName, and a
 * wrapper around it also sets UserVisible; SetCaption touches only the caption and, optionally,
 * the column name. Entries are changed in place, and a later call for the same index replaces the
 * values written earlier.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.Other
{
    public partial class BaseTypeHelp
    {
        /// <summary>
        /// Runs through all record kinds in a fixed sequence. Within a block the index numbers are
        /// not in ascending order (ID 166, child count 167, then 168, 173 and 174 before 170), so
        /// the number, not the position of a line, decides which entry is written. Most blocks
        /// follow one pattern: identifier, child count, record number, row index and deleted flag
        /// are passed with userVisible false. Code, full name, short name, pinyin code and comment
        /// mostly use an overload without a flag, so they keep whatever UserVisible the entry
        /// already had.
        /// </summary>
        public static void IniFieldsArray()
        {
            // 账外库存
            SetField(166, "账外库存ID", "ztypeid", false);
            SetField(167, "账外库存儿子数", "zsonnum", false);
            SetField(168, "zrec", "zrec", false);
            SetField(173, "zRowindex", "zRowindex", false);
            SetField(174, "zdeleted", "zdeleted", false);
            SetField(170, "账外库存类型编号", "zusercode");
            SetField(169, "账外库存类型名称", "zfullname");
            SetField(171, "账外库存类型拼音码", "znamepy");
            SetField(172, "账外库存类型备注", "zcomment");

            // 附加说明
            SetField(157, "附加说明ID", "mtypeid", false);
            SetField(158, "附加说明儿子数", "msonnum", false);
            SetField(159, "mrec", "mrec", false);
            SetField(163, "mRowindex", "mRowindex", false);
            SetField(161, "附加说明编号", "musercode");
            SetField(160, "附加说明内容", "mfullname");
            SetField(162, "附加说明备注", "mcomment");
            SetField(164, "Mdeleted", "Mdeleted", false);

            // 科目
            SetField(2, "科目ID", "atypeid", false);
            SetField(3, "科目儿子数", "asonnum", false);
            SetField(4, "arec", "arec", false);
            SetField(12, "ARowindex", "ARowindex", false);
            SetField(10, "adeleted", "adeleted", false);
            SetField(6, "科目编号", "AUSERCODE");
            SetField(5, "科目全名", "AFULLNAME");
            SetField(7, "科目简名", "aNAME");
            SetField(8, "科目拼音码", "aNAMEPY");
            SetField(9, "科目备注", "aCOMMENT");
            SetField(11, "aHaveRight", "aHaveRight", false);

            // 现金流量项目
            SetField(176, "现金流量项目ID", "ctypeid", false);
            SetField(177, "现金流量项目儿子数", "csonnum", false);
            SetField(185, "cRowindex", "CRowindex", false);
            // This call has five arguments, so Caption becomes Crec while DisplayCaption becomes
            // crec; most other calls pass one caption that serves as both.
            SetField(178, "Crec", "crec", "crec", false);
            SetField(179, "cdeleted", "Cdeleted", false);
            SetField(180, "现金流量项目编号", "cUserCode");
            SetField(181, "现金流量项目全名", "Cfullname");
            SetField(182, "现金流量项目简名", "Cname");
            SetField(183, "现金流量项目拼音码", "CNamePy");
            SetField(184, "现金流量项目备注", "Ccomment", false);

            // 商品
            SetField(14, "商品ID", "Ptypeid", false);
            // Entry 15 and entry 103 in the warehouse block both carry the bare caption 儿子数, with
            // no record-kind prefix, unlike the other child-count entries.
            SetField(15, "儿子数", "psonnum", false);
            SetField(16, "prec", "prec", false);
            SetField(38, "pRowindex", "pRowindex", false);
            SetField(52, "pdeleted", "pdeleted", false);
            SetField(18, "商品编号", "PUSERCODE");
            SetField(17, "商品全名", "PFULLNAME");
            SetField(19, "商品简名", "PNAME");
            SetField(20, "商品拼音码", "PNAMEPY");
            SetField(48, "商品属性", "caPtypetype", false);
            SetField(49, "细码管理", "capgManCode", false);
            SetField(50, "管理序列号", "caSnManCode", false);
            // The caption is built from SysData.KwTypeName at the moment this method runs. It
            // therefore depends on that value being set beforehand, and a later change to
            // KwTypeName does not reach the stored text. The same string is passed as both caption
            // and display caption.
            SetField(51, SysData.KwTypeName + "管理", SysData.KwTypeName + "管理", "caKWManCode", false);
            SetField(21, "基本单位", "UNIT1");
            SetField(40, "基本单位关系", "urate", false);
            SetField(30, "基本条码", "BaseBarCode");
            // Caption and display caption differ here. Caption keeps 辅助单位1名称, while DisplayCaption
            // gets the shorter 辅助单位1; entry 43 does the same for the second auxiliary unit.
            SetField(41, "辅助单位1名称", "辅助单位1", "uassname1", false);
            SetField(42, "辅助单位1关系", "uassrate1", false);
            SetField(45, "辅助单位1条码", "AssBarCode1", false);
            SetField(43, "辅助单位2名称", "辅助单位2", "uassname2", false);
            SetField(44, "辅助单位2关系", "uassrate2", false);
            SetField(46, "辅助单位2条码", "AssBarCode2", false);
            SetField(39, "辅助单位", "UNIT2", false);
            SetField(29, "副单位", "SideUnit");
            SetField(22, "规格", "STANDARD");
            SetField(23, "型号", "TYPE");
            SetField(24, "产地", "AREA");
            SetField(28, "成本算法", "costmode");
            // DisplayCaption adds the unit, so entry 25 has DisplayCaption 有效期(天) while its
            // Caption stays 有效期.
            SetField(25, "有效期", "有效期(天)", "USEFULLIFEDAY", false);
            // The database name pptypeid given here to entry 26 is the same one the brand block
            // gives entry 303, so two indices carry one column name.
            SetField(26, "品牌", "pptypeid", false);
            SetField(27, "商品备注", "PCOMMENT");
            SetField(31, "整件单位", "pgholunit");
            SetField(32, "整件换算关系", "pgholunitrate");
            SetField(37, "pHaveRight", "pHaveRight", false);
            SetField(47, "PDummy", "PDummy", false);
            SetField(33, "商品自定义一", "xw_flPbsf1", false);
            SetField(34, "商品自定义二", "xw_flPbsf2", false);
            SetField(35, "商品自定义三", "xw_flPbsf3", false);
            SetField(36, "商品自定义四", "xw_flPbsf4", false);

            // 往来单位
            SetField(54, "单位ID", "BTYPEID", false);
            SetField(55, "单位儿子数", "bSONNUM", false);
            SetField(56, "brec", "brec", false);
            SetField(80, "bRowindex", "bRowindex", false);
            SetField(81, "bdeleted", "bdeleted", false);
            SetField(58, "单位编号", "BUSERCODE");
            SetField(57, "单位全名", "BFULLNAME");
            SetField(59, "单位简名", "BNAME");
            SetField(60, "单位拼音码", "BNAMEPY");
            SetField(61, "单位地址", "area");
            SetField(62, "单位电话", "telandaddress");
            SetField(63, "传真", "FAX");
            SetField(64, "电子邮件", "EMAIL");
            SetField(65, "邮政编码", "POSTCODE");
            SetField(66, "开户银行", "BANKANDACOUNT");
            SetField(67, "银行账号", "BANKACCOUNTS");
            SetField(68, "联系人一", "PERSON");
            SetField(77, "联系人二", "linker");
            SetField(78, "手机二", "LinkerTel");
            SetField(69, "税号", "TAXNUMBER");
            SetField(70, "单位备注", "BCOMMENT");
            SetField(76, "手机一", "moPhone");
            // Passing true explicitly sets UserVisible for the default-handler entry instead of
            // leaving its earlier value.
            SetField(79, "默认经手人", "DefInput", true);
            SetField(82, "地区全名", "AreaTypeID", false);
            SetField(75, "bHaveRight", "bHaveRight", false);
            SetField(71, "单位自定义一", "xw_flBbsf1", false);
            SetField(72, "单位自定义二", "xw_flBbsf2", false);
            SetField(73, "单位自定义三", "xw_flBbsf3", false);
            SetField(74, "单位自定义四", "xw_flBbsf4", false);

            // 职员
            SetField(84, "职员ID", "ETYPEID", false);
            SetField(85, "职员儿子数", "eSONNUM", false);
            SetField(86, "erec", "erec", false);
            SetField(99, "eRowindex", "eRowindex", false);
            SetField(100, "edeleted", "edeleted", false);
            SetField(88, "职员编号", "EUSERCODE");
            SetField(87, "职员全名", "EFULLNAME");
            SetField(89, "职员拼音码", "enamepy");
            SetField(90, "生日", "BIRTHDAY");
            SetField(91, "职员部门", "DEPARTMENT", false);
            SetField(93, "职员地址", "ADDRESS");
            SetField(92, "职员电话", "TEL");
            SetField(94, "职员备注", "eCOMMENT");
            SetField(95, "职员自定义一", "xw_flEbsf1", false);
            SetField(96, "职员自定义二", "xw_flEbsf2", false);
            SetField(97, "职员自定义三", "xw_flEbsf3", false);
            SetField(98, "职员自定义四", "xw_flEbsf4", false);

            // 仓库
            SetField(102, "仓库ID", "ktypeid", false);
            SetField(103, "儿子数", "ksonnum", false);
            SetField(104, "krec", "krec", false);
            SetField(117, "KRowindex", "kRowindex", false);
            SetField(119, "kdeleted", "kdeleted", false);
            SetField(106, "仓库编号", "KUSERCODE");
            SetField(105, "仓库全名", "KFULLNAME");
            SetField(107, "仓库简名", "KNAME");
            SetField(108, "仓库拼音码", "KNAMEPY");
            SetField(115, "负责人", "Person");
            SetField(116, "负责人电话", "Tel");
            SetField(118, "仓库地址", "address");
            SetField(109, "仓库备注", "KCOMMENT");
            SetField(114, "kHaveRight", "kHaveRight", false);
            SetField(110, "仓库自定义一", "xw_flKbsf1", false);
            SetField(111, "仓库自定义二", "xw_flKbsf2", false);
            SetField(112, "仓库自定义三", "xw_flKbsf3", false);
            SetField(113, "仓库自定义四", "xw_flKbsf4", false);

            // 部门
            SetField(121, "部门ID", "DTYPEID", false);
            SetField(122, "部门儿子数", "dSONNUM", false);
            SetField(123, "drec", "drec", false);
            SetField(132, "DRowindex", "DRowindex", false);
            SetField(134, "Ddeleted", "Ddeleted", false);
            SetField(125, "部门编号", "DUSERCODE");
            SetField(124, "部门全名", "DFULLNAME");
            SetField(126, "部门拼音码", "DNAMEPY");
            SetField(127, "部门备注", "DCOMMENT");
            SetField(128, "部门自定义一", "xw_flDbsf1", false);
            SetField(129, "部门自定义二", "xw_flDbsf2", false);
            SetField(130, "部门自定义三", "xw_flDbsf3", false);
            SetField(131, "部门自定义四", "xw_flDbsf4", false);
            SetField(133, "dHaveRight", "dHaveRight", false);

            // 地区
            SetField(142, "地区ID", "rTYPEID", false);
            SetField(143, "地区儿子数", "rSONNUM", false);
            SetField(144, "rrec", "rrec", false);
            SetField(153, "RRowindex", "RRowindex", false);
            SetField(155, "Rdeleted", "Rdeleted", false);
            SetField(146, "地区编号", "RUSERCODE");
            SetField(145, "地区全名", "RFULLNAME");
            SetField(147, "地区拼音码", "rnamepy");
            SetField(148, "地区备注", "RCOMMENT");
            SetField(149, "地区自定义一", "xw_flRbsf1", false);
            SetField(150, "地区自定义二", "xw_flRbsf2", false);
            SetField(151, "地区自定义三", "xw_flRbsf3", false);
            SetField(152, "地区自定义四", "xw_flRbsf4", false);
            SetField(154, "rHaveRight", "rHaveRight", false);

            // 会计科目
            SetField(187, "会计科目ID", "ftypeid", false);
            SetField(188, "会计科目儿子数", "fsonnum", false);
            SetField(189, "frec", "frec", false);
            SetField(190, "fdeleted", "fdeleted", false);
            SetField(197, "FDC", "FDC", false);
            SetField(198, "isCashFlow", "isCashFlow", false);
            SetField(204, "isStock", "isStock", false);
            SetField(199, "ISCASH", "ISCASH", false);
            SetField(200, "ISBANK", "ISBANK", false);
            SetField(201, "isBtype", "isBtype", false);
            SetField(202, "isEtype", "isEtype", false);
            SetField(203, "isDtype", "isDtype", false);
            SetField(191, "会计科目编号", "FUSERCODE");
            SetField(192, "会计科目全名", "FFULLNAME");
            SetField(193, "会计科目简名", "fNAME");
            SetField(194, "会计科目拼音码", "fNAMEPY");
            SetField(195, "会计科目备注", "fCOMMENT");
            SetField(196, "fHaveRight", "fHaveRight", false);

            // 结算方式
            SetField(215, "结算方式ID", "stypeid", false);
            SetField(216, "结算方式儿子数", "ssonnum", false);
            SetField(217, "srec", "srec", false);
            SetField(218, "sRowindex", "sRowindex", false);
            SetField(219, "结算方式编号", "susercode");
            SetField(220, "结算方式全名", "sfullname");
            SetField(221, "结算方式备注", "scomment");
            SetField(222, "sdeleted", "sdeleted", false);

            // 凭证摘要
            SetField(206, "凭证摘要ID", "fmtypeid", false);
            SetField(207, "凭证摘要儿子数", "fmsonnum", false);
            SetField(208, "fmrec", "fmrec", false);
            SetField(209, "fmRowindex", "fmRowindex", false);
            SetField(210, "凭证摘要编号", "fmusercode");
            SetField(211, "凭证摘要全名", "fmfullname");
            SetField(212, "凭证摘要备注", "fmcomment");
            SetField(213, "fmdeleted", "fmdeleted", false);

            // 商品属性
            SetField(224, "商品属性ID", "sxtypeid", false);
            SetField(225, "商品属性儿子数", "sxsonnum", false);
            SetField(226, "sxrec", "sxrec", false);
            SetField(227, "sxRowindex", "sxRowindex", false);
            SetField(228, "商品属性编号", "sxusercode", false);
            SetField(229, "商品属性全名", "sxfullname");
            SetField(230, "商品属性拼音码", "sxpym");
            SetField(231, "存货科目", "stockaccount");
            SetField(232, "收入对应科目", "inaccount");
            SetField(233, "支出对应科目", "outaccount");
            SetField(234, "商品属性备注", "sxcomment");
            SetField(235, "sxsystem", "sxsystem", false);
            SetField(236, "sxdeleted", "sxdeleted", false);

            // 装车信息
            SetField(238, "装车信息ID", "zctypeid", false);
            SetField(239, "装车信息儿子数", "zcsonnum", false);
            SetField(240, "zcrec", "zcrec", false);
            SetField(241, "zcRowindex", "zcRowindex", false);
            SetField(242, "装车编号", "zcusercode");
            SetField(243, "装车全名", "zcfullname");
            SetField(244, "装车信息拼音码", "zcpym");
            SetField(245, "默认配货人", "phr");
            SetField(246, "车牌号", "platenumber");
            SetField(247, "装车信息备注", "zccomment");
            SetField(248, "zcdeleted", "zcdeleted", false);

            // 固定资产类别
            SetField(250, "固定资产类别ID", "fixedtypeid", false);
            SetField(251, "固定资产类别儿子数", "fixedsonnum", false);
            SetField(252, "fixedrec", "fixedrec", false);
            SetField(253, "fdrowindex", "fdrowindex", false);
            SetField(254, "资产类别编号", "fdusercode");
            SetField(255, "资产类别全名", "fdfullname");
            SetField(256, "资产类别简名", "fdname");
            SetField(257, "资产类别拼音码", "fdnamepy");
            SetField(258, "资产类别备注", "fixedcomment");
            SetField(259, "fddeleted", "fddeleted", false);

            // 固定资产增减方式
            SetField(261, "固定资产增减方式ID", "fixedChangeTypeid", false);
            SetField(262, "固定资产增减方式儿子数", "固定资产增减方式别儿子数", "fixedChangesonnum", false);
            SetField(263, "fixedChangerec", "fixedChangerec", false);
            SetField(264, "fdcrowindex", "fdcrowindex", false);
            SetField(265, "增减方式编号", "fdcusercode");
            SetField(266, "增减方式全名", "fdcfullname");
            SetField(267, "增减方式简名", "fdcname");
            SetField(268, "增减方式拼音码", "fdcnamepy");
            SetField(269, "增减方式备注", "fixedChangecomment");
            SetField(270, "fdcdeleted", "fdcdeleted", false);

            // 固定资产使用状况
            SetField(272, "固定资产使用状况ID", "fixeduseofid", false);
            // Entry 273 gets the caption 固定资产类别儿子数, the same text as entry 251 in the asset
            // category block.
            SetField(273, "固定资产类别儿子数", "fixedUseOfsonnum", false);
            SetField(274, "fixedUseOfrec", "fixedUseOfrec", false);
            SetField(275, "fdurowindex", "fdurowindex", false);
            SetField(276, "使用状况编号", "fduusercode");
            SetField(277, "使用状况全名", "fdufullname");
            SetField(278, "使用状况简名", "fduname");
            SetField(279, "使用状况拼音码", "fdunamepy");
            SetField(280, "使用状况备注", "fixeduseofcomment");
            SetField(281, "fdudeleted", "fdudeleted", false);

            // 出入库类型设置
            SetField(283, "出入库类型设置ID", "出入库类型设置状况ID", "lxtypeid", false);
            SetField(284, "出入库类型设置儿子数", "lxsonnum", false);
            SetField(285, "lxrec", "lxrec", false);
            SetField(286, "LXROWINDEX", "LXROWINDEX", false);
            SetField(287, "出入库类型编号", "lxusercode");
            SetField(288, "出入库类型全名", "lxfullname");
            SetField(289, "备注", "lxcomment", false);
            SetField(290, "LXDELETED", "LXDELETED", false);

            // 固定资产卡片
            SetField(292, "固定资产当前卡片ID", "FixedAssetsID", false);
            // Entry 293 in the asset card block gets the same caption as entry 284 in the in/out
            // type block above.
            SetField(293, "出入库类型设置儿子数", "facsonnum", false);
            SetField(294, "facrec", "facrec", false);
            SetField(295, "FACROWINDEX", "FACROWINDEX", false);
            SetField(296, "固定资产编号", "facusercode");
            SetField(297, "固定资产全名", "固定资产名称", "facfullname");
            SetField(298, "固定资产简名", "fdaname");
            SetField(299, "固定资产拼音码", "fdanamepy");
            SetField(300, "备注", "faccomment", false);
            SetField(301, "facdeleted", "facdeleted", false);

            // 品牌
            SetField(303, "品牌ID", "pptypeid", false);
            SetField(304, "品牌儿子数", "ppsonnum", false);
            SetField(305, "pprec", "pprec", false);
            SetField(306, "PPROWINDEX", "PPROWINDEX", false);
            SetField(307, "品牌编号", "ppusercode");
            SetField(308, "品牌全名", "ppfullname");
            SetField(309, "品牌简名", "ppname");
            SetField(310, "品牌拼音码", "ppnamepy");
            SetField(311, "备注", "ppcomment");
            SetField(312, "ppdeleted", "ppdeleted", false);

            // 口味
            SetField(314, "口味ID", "kwtypeid", false);
            // In this block, the child-count, code, full-name, short-name and pinyin captions are
            // prefixed with SysData.KwTypeName as it stands when this runs. The identifier,
            // record, row-index, comment and deleted entries use fixed text.
            SetField(315, SysData.KwTypeName + "儿子数", SysData.KwTypeName + "儿子数", "kwsonnum", false);
            SetField(316, "kwrec", "kwrec", false);
            SetField(317, "KWROWINDEX", "KWROWINDEX", false);
            SetField(318, SysData.KwTypeName + "编号", SysData.KwTypeName + "编号", "kwusercode");
            SetField(319, SysData.KwTypeName + "全名", SysData.KwTypeName + "全名", "kwfullname");
            SetField(320, SysData.KwTypeName + "简名", SysData.KwTypeName + "简名", "kwname");
            SetField(321, SysData.KwTypeName + "拼音码", SysData.KwTypeName + "拼音码", "kwnamepy");
            SetField(322, "备注", "kwcomment");
            SetField(323, "kwdeleted", "kwdeleted", false);

            // 自定义字段
            SetField(376, "自定义字段", "", true);
            // The empty third argument goes to databaseName. Because the last argument is a bool,
            // C# picks the four-argument overload that sets UserVisible, not the one taking a
            // separate display caption.
            SetField(375, "自定义字段全名", "", false);

            // 单据数值列
            SetCaption(353, "数量");
            // SetCaption writes only Caption, so these numeric bill columns keep the
            // DisplayCaption, DatabaseName and UserVisible they already had. Entries 356 and 383
            // receive the same caption text.
            SetCaption(354, "单价");
            SetCaption(355, "含税单价");
            SetCaption(356, "金额");
            SetCaption(383, "金额");
            SetCaption(357, "折扣");
            // Entry 382 sits next to 357, which is also about discount, but has its own caption,
            // 折扣*100.
            SetCaption(382, "折扣*100");
            SetCaption(358, "税率");
            SetCaption(381, "单位关系");
            SetCaption(380, "比率(%)");
            SetCaption(359, "单据备注");
            SetCaption(384, "求合计的整型");
            SetCaption(360, "整数");
            // The three-argument SetCaption also sets DatabaseName, here DATE, but unlike SetField
            // it still leaves DisplayCaption untouched.
            SetCaption(361, "日期", "DATE");
            SetCaption(362, "单据类型", "vchtype");
            SetCaption(385, "eDecimal");
            SetCaption(386, "flNDigital2");

            // 单据类型
            SetField(136, "单据类型ID", "vtypeid", false);
            SetField(137, "单据类型儿子数", "vsonnum", false);
            // Entry 140 gets vchtype as its column name, the same name SetCaption gives entry 362
            // just above.
            SetField(140, "单据类型号", "vchtype", false);
            SetField(139, "单据字头", "numberhead");
            SetField(138, "单据类型", "vfullname");
            SetField(363, "自定义1", "Xw_Vsf1", false);
            SetField(364, "自定义2", "Xw_Vsf2", false);
            SetField(365, "自定义3", "Xw_Vsf3", false);
            SetField(366, "自定义4", "Xw_Vsf4", false);
            SetField(367, "自定义5", "Xw_Vsf5", false);
            SetField(369, "自定义项1", "Xw_Dsf1", false);
            SetField(370, "自定义项2", "Xw_Dsf2", false);
            SetField(371, "自定义项3", "Xw_Dsf3", false);
            SetField(372, "自定义项4", "Xw_Dsf4", false);
            SetField(373, "自定义项5", "Xw_Dsf5", false);
            // With no bool, this resolves to the three-argument SetField. Both captions become
            // 显示字段1 and UserVisible is left as it was.
            SetField(377, "显示字段1", "");
            // Four string arguments select the overload with a separate display caption. Both
            // DisplayCaption and DatabaseName receive empty text, and UserVisible is not assigned.
            SetField(379, "明细码，序列号等不显示出来的隐藏字段", "", "");

            // 货位
            SetField(343, "货位全名", "SLFULLNAME");
            // The storage-location block sets no ID, child-count or deleted entries and passes no
            // visibility flags, so each of these entries keeps its prior UserVisible.
            SetField(344, "货位编号", "SLUSERCODE");
            SetField(346, "货位拼音码", "SLNAMEPY");
            SetField(345, "货位简名", "SLNAME");
            SetField(347, "货位备注", "SLCOMMENT");
        }

        /// <summary>
        /// Shortest form: the caption doubles as the display caption, and UserVisible is not
        /// assigned at all. It delegates to the four-string overload.
        /// </summary>
        private static void SetField(int index, string caption, string databaseName)
        {
            SetField(index, caption, caption, databaseName);
        }

        /// <summary>
        /// Adds the visibility flag but still reuses the caption as the display caption, by
        /// delegating to the five-argument form with caption passed twice.
        /// </summary>
        private static void SetField(int index, string caption, string databaseName, bool userVisible)
        {
            SetField(index, caption, caption, databaseName, userVisible);
        }

        /// <summary>
        /// Core writer that every SetField overload reaches. It looks the entry up three times
        /// through the FieldsList indexer and assigns properties on the object returned, so the
        /// entry for this index has to be present already. The cast from int to FieldsList does not
        /// check that the number names a defined enum member.
        /// </summary>
        private static void SetField(int index, string caption, string displayCaption, string databaseName)
        {
            FieldHelp.AFieldsArray[(FieldsList)index].Caption = caption;
            FieldHelp.AFieldsArray[(FieldsList)index].DisplayCaption = displayCaption;
            FieldHelp.AFieldsArray[(FieldsList)index].DatabaseName = databaseName;
        }

        /// <summary>
        /// Writes the three text properties through the core writer first, then the visibility
        /// flag, so a call through this overload sets all four properties of the entry.
        /// </summary>
        private static void SetField(int index, string caption, string displayCaption, string databaseName, bool userVisible)
        {
            SetField(index, caption, displayCaption, databaseName);
            FieldHelp.AFieldsArray[(FieldsList)index].UserVisible = userVisible;
        }

        /// <summary>
        /// Changes only Caption. DisplayCaption is not updated to match, so an entry set only
        /// through SetCaption keeps whatever DisplayCaption it held before.
        /// </summary>
        private static void SetCaption(int index, string caption)
        {
            FieldHelp.AFieldsArray[(FieldsList)index].Caption = caption;
        }

        /// <summary>
        /// Sets the caption through the two-argument form, then assigns DatabaseName on the same
        /// entry.
        /// </summary>
        private static void SetCaption(int index, string caption, string databaseName)
        {
            SetCaption(index, caption);
            FieldHelp.AFieldsArray[(FieldsList)index].DatabaseName = databaseName;
        }
    }
}
