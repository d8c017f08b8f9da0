/*
 * Groups pairs of strings, each a key and a full name, for header and detail controls, with an
 * unsuffixed and a 1-suffixed set in each group. As a struct with no constructor, a default
 * instance holds null in every field.
 */
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    internal struct BillControlKey
    {
        internal string HeaderKtypeKey;// Ktype
        internal string HeaderKtypeFullname;// Ktype
        internal string HeaderKtype1Key;// Ktype
        internal string HeaderKtype1Fullname;// Ktype

        internal string DetailsKtypeKey;// kTypeId
        internal string DetailsKtypeFullname;// kTypeId
        internal string DetailsCargoKey;// Cargo
        internal string DetailsCargoFullname;// Cargo
        internal string DetailsKtype1Key;// kTypeId
        internal string DetailsKtype1Fullname;// kTypeId
        internal string DetailsCargo1Key;// Cargo
        internal string DetailsCargo1Fullname;// Cargo
    }
}
