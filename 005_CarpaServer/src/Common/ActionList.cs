/*
 * Gives each operation permission its own integer code. The codes run densely from 1 to 96 with no
 * gaps or repeats, so a permission is compared or stored as that integer. No member has the value
 * 0, so a default ActionList names no operation.
 */
using System.Web;

namespace CarpaServer.Common
{
    /// <summary>
    /// 界面操作权限
    /// </summary>
    public enum ActionList
    {
        /// <summary>
        /// Each value is written out explicitly, so a new member should take the next free code,
        /// 97, because C# accepts duplicate enum values without error.
        /// </summary>
        ACTION_XZ_LIMIT_001=1,
        ACTION_FL_LIMIT_002=2,
        ACTION_XG_LIMIT_003=3,
        ACTION_SC_LIMIT_004=4,
        ACTION_DY_LIMIT_005=5,
        ACTION_LR_LIMIT_006=6,
        ACTION_GZ_LIMIT_007=7,
        ACTION_KMXQ_LIMIT_008=8,
        ACTION_XGDJ_LIMIT_009 = 9,
        ACTION_XGZK_LIMIT_010 = 10,
        ACTION_CBCK_LIMIT_011 = 11,
        ACTION_BDAQYC_LIMIT_012=12,
        ACTION_BC_LIMIT_013=13,
        /// <summary>
        /// The trailing number in a name is not its value: suffix 015 carries 14 here, so map by
        /// the enum value, never by parsing the name.
        /// </summary>
        ACTION_CKTRGZDJ_LIMIT_015=14,
        ACTION_DJZH_LIMIT_016=15,
        ACTION_DYZK_LIMIT_017=16,
        ACTION_DYDJ_LIMIT_018=17,
        ACTION_DDZH_LIMIT_019=18,
        ACTION_FSH_LIMIT_020=19,
        ACTION_FZCG_LIMIT_021=20,
        ACTION_WLDWJECK_LIMIT_022=21,
        ACTION_GS_LIMIT_023=22,
        /// <summary>
        /// Suffix 024 is skipped, so from here values sit two below the suffix, with 025 giving 23.
        /// </summary>
        ACTION_HC_LIMIT_025=23,
        ACTION_HF_LIMIT_026=24,
        ACTION_JFXG_LIMIT_027=25,
        ACTION_JC_LIMIT_028=26,
        ACTION_KCXQ_LIMIT_029=27,
        ACTION_KJJSZ_LIMIT_030=28,
        ACTION_PDCL_LIMIT_032=29,
        ACTION_PLZK_LIMIT_033=30,
        ACTION_QY_LIMIT_034=31,
        ACTION_QZWC_LIMIT_035=32,
        ACTION_QXAQYC_LIMIT_037=33,
        /// <summary>
        /// The suffix 038 recurs on the next line, yet the two values, 34 and 35, stay distinct.
        /// </summary>
        ACTION_SC_LIMIT_038=34,
        ACTION_SCCG_LIMIT_038=35,
        ACTION_SCDJ_LIMIT_039=36,
        ACTION_SCSHWCDDJ_LIMIT_039=37,
        ACTION_SZ_LIMIT_040=38,
        ACTION_SZQX_LIMIT_041=39,
        ACTION_SH_LIMIT_042=40,
        ACTION_SCCG_LIMIT_043=41,
        ACTION_SCDD_LIMIT_044=42,
        ACTION_TY_LIMIT_045=43,
        ACTION_TYDZ_LIMIT_046=44,
        ACTION_WJSC_LIMIT_047=45,
        ACTION_XS_LIMIT_048=46,
        ACTION_XGDJBHQZ_LIMIT_049=47,
        ACTION_XGFJSM_LIMIT_050=48,
        ACTION_XGHCDDJ_LIMIT_051=49,
        ACTION_XGHCDZK_LIMIT_052=50,
        ACTION_XGHRDDJ_LIMIT_053=51,
        ACTION_XGHRDZK_LIMIT_054=52,
        ACTION_XGLM_LIMIT_055=53,
        ACTION_XGTRCG_LIMIT_056=54,
        ACTION_YS_LIMIT_057=55,
        ACTION_ZZ_LIMIT_058=56,
        ACTION_ZXGZ_LIMIT_059=57,
        ACTION_GLKHXQ_LIMIT_060=58,
        ACTION_KHXSXQQX_LIMIT_061=59,
        /// <summary>
        /// Suffix 064 also appears twice, on 60 and 61, and 065 appears three times, on 62 to 64.
        /// </summary>
        ACTION_XGYSSL_LIMIT_064=60,
        ACTION_YSXG_LIMIT_064=61,
        ACTION_DJTMDYQX_LIMIT_065=62,
        ACTION_XGFKZHJE_LIMIT_065=63,
        ACTION_XGSKZHJE_LIMIT_065=64,
        ACTION_CWCG_LIMIT_067=65,
        ACTION_BJTM_LIMIT_068=66,
        ACTION_QCBXDZM_LIMIT_069=67,
        ACTION_QCSYDZM_LIMIT_070=68,
        ACTION_XGTRDD_LIMIT_071=69,
        ACTION_SCTRDD_LIMIT_072=70,
        ACTION_JMDCBCK_LIMIT_073=71,
        ACTION_XGTRPDD_LIMIT_074=72,
        ACTION_SCTRPDD_LIMIT_075=73,
        ACTION_DJZCKWLXSZKB_LIMIT_077=74,
        ACTION_SR_LIMIT_078=75,
        ACTION_HCTRDJ_LIMIT_079=76,
        ACTION_SC_LIMIT_079=77,
        ACTION_XGTRDJFJSM_LIMIT_080=78,
        ACTION_BCDD_LIMIT_081=79,
        ACTION_SPDJ_LIMIT_082=80,
        ACTION_SPKCXQDCBCK_LIMIT_083=81,
        ACTION_POSLSDJGXG_LIMIT_084=82,
        ACTION_DJZCKVIPXX_LIMIT_085=83,
        ACTION_PLXGYXJ_LIMIT_085=84,
        ACTION_QL_LIMIT_086=85,
        ACTION_YXFSCZ_LIMIT_087=86,
        ACTION_XGZY_LIMIT_088=87,
        ACTION_XGTRDJZY_LIMIT_089=88,
        ACTION_CZYJPLRVIPKH_LIMIT_090=89,
        ACTION_XGVIPMM_LIMIT_091=90,
        ACTION_DZMDR_LIMIT_092=91,
        ACTION_YSXXDR_LIMIT_093=92,
        ACTION_CMXXDR_LIMIT_094=93,
        ACTION_SPXXDR_LIMIT_095=94,
        ACTION_DCDEXCEL_LIMIT_097=95,
        /// <summary>
        /// This is the highest value, 96. Casting an out-of-range integer to ActionList raises no
        /// error, so the type itself does not enforce the range 1 to 96.
        /// </summary>
        ACTION_DDFZ_LIMIT_098=96
    }
}
