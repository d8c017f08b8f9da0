/*
 * Holds a DbHelper handed in by the caller, and SaveRange takes its data as a HashObject.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    public class RangeBaseHelper
    {
        Galbenia.Web.Script.DbHelper dbHelper;
        public RangeBaseHelper(Galbenia.Web.Script.DbHelper objDbHelper)
        {
            dbHelper = objDbHelper;
        }
        public void SaveRange(HashObject data)
        {
        }


    }
}
