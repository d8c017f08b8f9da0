/*
 * Orders ResultData items by ascending rowid, using rowid's own CompareTo.
 */
using ImportAX.Model;
using System.Collections.Generic;

namespace ImportAX.UnitClass {
    public class ResultDataComparer : IComparer<ResultData> {
        public int Compare(ResultData one, ResultData two) {
            return one.rowid.CompareTo(two.rowid);
        }
    }
}
