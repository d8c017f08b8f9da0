/*
 * Returns the selector permissions for one base-info type. GetBaseInfoLimit reads typeflag from
 * the request (and, for "O", selecttype) and copies the matching UserLimit values into a new hash
 * under fixed key names. Each flag fills only its own keys.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Selector
{
    public static class SelectorServiceUtils
    {
        public static IHashObject GetBaseInfoLimit(IHashObject Params)
        {
            IHashObject Obj = new HashObject();

            // A null or unrecognised typeflag matches no case, so the method returns an empty
            // object rather than failing.
            switch (Params.GetValue<string>("typeflag"))
            {
                case "A":
                    Obj["a_limit"] = UserLimit.KJKM_XZ;
                    Obj["jm_a_limit"] = UserLimit.KJKM_JMXZ;
                    break;
                case "B":
                    Obj["gys_limit"] = UserLimit.GYS_XZ;
                    Obj["kh_limit"] = UserLimit.KH_XZ;
                    Obj["dxdw_limit"] = UserLimit.DXDW_XZ;
                    Obj["jm_kh_limit"] = UserLimit.KH_JMXZ;
                    break;
                case "C":
                    Obj["bc_limit"] = UserLimit.FZJG_XZ;
                    break;
                case "D":
                    Obj["d_limit"] = UserLimit.BM_XZ;
                    Obj["jm_d_limit"] = UserLimit.BM_JMXZ;
                    break;
                case "E":
                    Obj["e_limit"] = UserLimit.ZY_XZ;
                    Obj["jm_e_limit"] = UserLimit.ZY_JMXZ;
                    break;
                case "K":
                    Obj["k_limit"] = UserLimit.CHCK_XZ;
                    Obj["jm_k_limit"] = UserLimit.CHCK_JMXZ;
                    break;
                case "P":
                    Obj["p_limit"] = UserLimit.SPXX_XZ;
                    break;
                case "N":
                    Obj["c_limit"] = UserLimit.YS_XZ;
                    break;
                case "W":
                    Obj["s_limit"] = UserLimit.CM_XZ;
                    break;
                case "O":
                    // For "O", only selecttype "4" or "2" adds a key; any other selecttype leaves
                    // the result empty.
                    if (Params.GetValue<string>("selecttype") == "4")
                    {
                        Obj["o4_limit"] = UserLimit.FZSX_XZ;
                    }
                    else if (Params.GetValue<string>("selecttype") == "2")
                    {
                        Obj["o2_limit"] = UserLimit.CMZ_XZ;
                    }
                    break;
                  
            }

            return Obj;
        }
    }
}
