/*
 * Before a report prints, this interceptor sends DRP grids to DrpReportInterceptor and rewrites
 * the data of dress grids so their size columns line up across products. DoPrint renames the
 * report after the first dress grid's display mode and then takes one of two paths. With
 * multi-line size headers, each row's size_n values are regrouped against size groups fetched from
 * DressDataServiceProxy, and the distinct size-name lists are stacked into the header strings.
 * Otherwise a row of size names is inserted above each run of rows with the same typeid, and the
 * header cells are left blank. Unless ShowAllSizes is set, the helpers list size columns in the
 * shared emptySizeList and drop any column that shows a nonzero value. DoPrint leaves listed
 * columns out of the headers and skips expansion entirely when every column is listed. DoPrint
 * creates the header list, the prefix-signature set and the expand-column map, the helpers fill
 * them in place, and detailList is also changed in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Windows.Browser;
using CarpaClient.Controls;
using CarpaServer.Service.Proxy;
using SelneFen.Controls;

namespace CarpaClient.Controls
{
    /// <summary>
    /// DoBeforePrint is an explicit interface implementation, so it is reached only through an
    /// IReportInterceptor reference, while DoPrint is public and can be called directly.
    /// </summary>
    public class DressReportInterceptor : IReportInterceptor
    {
        /// <summary>
        /// Column names such as size_2 that are presumed empty; SetSizes adds them and
        /// UpdateEmptySizeList removes them, and DoPrint and _GetExpandHashObject read the result.
        /// </summary>
        private IList emptySizeList = new ArrayList();

        void IReportInterceptor.DoBeforePrint(ReportInterceptorBeforePrintEventArgs e)
        {
            IList<DataGrid> grids = e.Grids;
            string gridType = CheckGridType(grids);
            // A grid list with neither kind leaves the type empty and falls to the default branch,
            // so the print goes ahead unchanged.
            switch (gridType)
            {
                case "DRESS":
                    DoPrint(e);
                    break;
                case "DRP":
                    // A fresh DrpReportInterceptor is created on every call, so no state from it
                    // carries over between prints.
                    new DrpReportInterceptor().DoPrint(e);
                    break;
                default:
                    break;
            }
        }

        private string CheckGridType(IList<DataGrid> grids)
        {
            string gridType = string.Empty;
            if (grids == null)
                return gridType;

            // A DressGrid anywhere wins because the loop breaks on it, while a DrpGrid only sets
            // the type and keeps scanning; e.g. a DrpGrid followed by a DressGrid gives DRESS.
            foreach (DataGrid grid in grids)
            {
                if (grid is DressGrid)
                {
                    gridType = "DRESS";
                    break;
                }
                else if (grid is DrpGrid)
                {
                    gridType = "DRP";
                }
            }
            return gridType;
        }

        /// <summary>
        /// Works only on the DressGrid entries of e.Grids, and the first of them alone decides the
        /// report name suffix and the ShowSizeMultiHeader and ShowAllSizes flags used for all of
        /// them.
        /// </summary>
        public void DoPrint(ReportInterceptorBeforePrintEventArgs e)
        {
            IList<string> list = new List<string>();
            HashSet<string> hs = new HashSet<string>();

            IDictionary<string, string> expandColumns = new Dictionary<string, string>();

            IList<DressGrid> dressGrids = GetDressGrids(e.Grids);
            if (dressGrids.Count == 0)
                return;

            e.Sender.ReportName = FormatReportName(dressGrids, e.Sender.ReportName);

            bool showSizeMuiltHeader = dressGrids[0].ShowSizeMultiHeader;
            bool showAllSizes = dressGrids[0].ShowAllSizes;

            IList detailList = e.DetailList;
            // The helpers below only add to and remove from this instance field, so it must be
            // reset for each print or empties from an earlier print would carry over.
            emptySizeList.Clear();

            if (showSizeMuiltHeader)
            {
                SetSizeListForExpandHeader(list, hs, expandColumns, dressGrids, detailList, showAllSizes);
            }
            else
            {
                InsertSizeIntoDetailList(e.DetailList, list, hs, expandColumns, dressGrids, showAllSizes);
            }
            // Enumerable.All is true for an empty sequence, so this also returns when there are no
            // expand columns or no header entries; e.g. key size with three header entries and
            // size_0, size_1 and size_2 all listed as empty returns without expanding.
            if (expandColumns.Keys.All(k => Enumerable.Range(0, list.Count).All(n => emptySizeList.Contains(string.Format("{0}_{1}", k, n)))))
                return;

            int i = 1;
            foreach (var expandColumn in expandColumns)
            {

                IHashObject oldObject = _GetExpandHashObject(expandColumn.Key, list, showAllSizes);
                // With one expand column the design labels carry no prefix; with several, the
                // 1-based position i becomes the prefix so each column's labels differ.
                IHashObject newObject = GetExpandDesignObject(oldObject, expandColumns.Count == 1 ? 0 : i);
                string nameString = "全部尺码";

                if (expandColumns.Count == 0)
                {
                    nameString = "全部尺码";
                }
                else
                {
                    nameString = string.Format("全部尺码{0}", i);
                }

                // Header and design objects are built from the same key set, so each header text
                // lines up with its label; the name passed is 全部尺码 followed by the column's
                // position, e.g. 全部尺码1.
                e.ExpandColumn(expandColumn.Value, oldObject, newObject, nameString);

                i++;
            }
        }

        // 注意这个函数里也会调整 detailList
        private void SetSizeListForExpandHeader(
            IList<string> list, 
            HashSet<string> hs,
            IDictionary<string,string> expandColumns,
            IList<DressGrid> dressGrids,
            IList detailList,
            bool showAllSizes)
        {
            // startIndex carries over between grids: each ModifyDetailList call can move it past a
            // row lacking typeid or sizegroupid, and the next grid's GetSizeGroups and
            // ModifyDetailList start from there.
            int startIndex = 0;

            IList<string> sizes = new List<string>();

            // 所有grid的数据
            foreach (DataGrid grid in dressGrids)
            {
                DressGrid dressGrid = grid as DressGrid;
                if (dressGrid == null)
                    continue;

                // Only Standard display mode grids contribute expand columns and header text.
                if (DressDisplayMode.Standard != dressGrid.DisplayMode)
                    continue;

                // 保存grid的属性
                foreach (KeyValuePair<string,string> kv in dressGrid.ExpandColumns)
                {
                    // A later grid overwrites an earlier grid's value for the same key.
                    expandColumns[kv.Key] = kv.Value;
                }

                IDictionary<string, IList<string>> pTypeListDict;
                if (!dressGrid.HasPager)
                {
                    // 获得grid的尺码信息
                    IHashObject sizeGroups = GetSizeGroups(detailList, startIndex, showAllSizes);

                    // 调整数据，把相应的数据放到新的地方（尺码名变成动态的）
                    ModifyDetailList(detailList, dressGrid, sizeGroups, showAllSizes, sizes, ref startIndex);

                    // 获得尺码组信息
                    pTypeListDict = GetPtypeSizeList(sizeGroups);
                }
                else
                {
                    // Paged grids are not read from detailList; their size lists come from the
                    // grid itself, and startIndex does not move for them.
                    pTypeListDict = dressGrid.PtypeSizeListDict;
                }

                // Each product type's size list is merged into the header list unless it, or a
                // longer list it is a prefix of, was merged before; see _CheckSizeList.
                _SetExpandString(list, hs, pTypeListDict);
            }
        }

        /// <summary>
        /// Every key of the row that starts with the column key and an underscore, e.g. size_ for
        /// key size, enters both emptySizeList and sizes as presumed empty; sizes stops a key from
        /// being added twice, and only a nonzero value seen later takes it off emptySizeList.
        /// </summary>
        private void SetSizes(IHashObject detail, IList<string> sizes, string cexpandColumnKey)
        {
            foreach (string key in detail.Keys)
            {
                string p = string.Format("{0}_", cexpandColumnKey);
                if (!key.StartsWith(p))
                    continue;

                if (sizes.Contains(key))
                    continue;

                emptySizeList.Add(key);

                sizes.Add(key);
            }
        }

        // 根据未使用的尺码列，处理尺码表，把这些尺码去掉
        private void RemoveEmptySize(IDictionary<string, IList<string>> ptypeSizeList)
        {
            string PrefixString = "size_";
            int prefixLenth = PrefixString.Length;
            foreach (KeyValuePair<string, IList<string>> pTypeSize in ptypeSizeList)
            {
                IList<string> values = pTypeSize.Value;

                // 从后往前去掉，防止_0没有了，而_1变成了_0
                for (int i = emptySizeList.Count - 1; i >=0 ; i--)
                {
                    // The number after the size_ prefix is the position to drop, e.g. size_3 gives
                    // 3; a position beyond the list's end is ignored, and a name not in the size_n
                    // form makes Convert.ToInt32 throw.
                    int realIndex = Convert.ToInt32(emptySizeList[i].ToString().Substring(prefixLenth));
                    if (realIndex < values.Count)
                    {
                        values.RemoveAt(realIndex);
                    }
                }
            }
        }

        
        // 注意这个函数里也会调整 detailList
        private void InsertSizeIntoDetailList(
            IList detailList,
            IList<string> list, 
            HashSet<string> hs, 
            IDictionary<string, string> expandColumns, 
            IList<DressGrid> dressGrids,
            bool showAllSizes)
        {
            // Maps each typeid to its size names, filled only from non-paged grids.
            IDictionary<string, IList> sizeListDic = new Dictionary<string, IList>();
            bool hasPager = false;
            int nCountStandard = 0;

            // 未被使用的尺码
            // 现在的版本，每个Expand只有一列，保存未使用的尺码列名
            IList<string> sizes = new List<string>();

            // 所有grid的数据，放在Column里
            // 标准以外的跳过
            foreach (DataGrid grid in dressGrids)
            {
                DressGrid dressGrid = grid as DressGrid;
                if (dressGrid == null)
                    continue;

                if (DressDisplayMode.Standard != dressGrid.DisplayMode)
                    continue;

                // Counts the Standard grids, so the detailList rewrite below is skipped when none
                // qualified.
                ++nCountStandard;

                // 保存grid的属性
                SetExpandColumsAndSizes(detailList, expandColumns, showAllSizes, sizes, dressGrid);

                // One paged grid is enough to turn off the detailList rewrite for every grid,
                // including non-paged ones handled before or after it in this loop.
                if (dressGrid.HasPager)
                {
                    hasPager = true;
                    IDictionary<string, IList<string>> pTypeListDict = dressGrid.PtypeSizeListDict;
                    _SetExpandString(list, hs, pTypeListDict);
                }
                else
                {
                    // 对于有明细的没用（明细模式也无法导出，没关系）。
                    SetSizeListDic(dressGrid, sizeListDic);
                }
            }

            if (!hasPager && nCountStandard > 0)
            {
                // 全部grid数据的尺码信息
                ModifyDetailList(detailList, sizeListDic);

                // 统计空的尺码
                foreach (IHashObject detail in detailList)
                {
                     // This pass also sees the name rows just inserted; CopyRow blanks every
                     // copied field, so a copied fullname is empty and these rows cannot mark a
                     // column as used.
                     UpdateEmptySizeList(detail, sizes, showAllSizes);
                }

                // Header cells stay blank on this path: the size names sit in the inserted rows,
                // and the list only needs one empty entry per distinct size_ key.
                _SetExpandString(list, detailList);
            }
        }

        // 把grid的属性保存到外部
        // 计算未使用的尺码信息
        private void SetExpandColumsAndSizes(
            IList detailList,
            IDictionary<string, String> expandColumns,
            bool showAllSizes,
            IList<string> sizes,
            DressGrid grid)
        {
            // With no rows there is nothing to inspect, and this grid's expand columns are then
            // not recorded either.
            if (detailList == null || detailList.Count == 0)
                return;

            // 保存grid的属性
            IHashObject data = detailList[0] as IHashObject;

            // Only the first row's keys decide which size columns exist and start out as empty.
            foreach (KeyValuePair<string, string> kv in grid.ExpandColumns)
            {
                expandColumns[kv.Key] = kv.Value;

                // With ShowAllSizes no column is presumed empty, so emptySizeList is left alone.
                if (showAllSizes)
                    continue;

                SetSizes(data, sizes, kv.Key);
            }
        }

        // 把grid尺码信息保存到外部
        private void SetSizeListDic(DressGrid grid, IDictionary<string, IList> sizeListDic)
        {
            for (int i = 0; i < grid.RecordCount; i++)
            {
                IHashObject ho = grid.GetRowData(i);
                // The first row without typeid ends the scan for the whole grid, not just that
                // row.
                if (!ho.ContainsKey("typeid"))
                {
                    return;
                }
                string typeId = ho.GetValue<string>("typeid");


                IList sizeList = grid.CacheWorker.GetSizeList(typeId);
                IList sizeNameList = GetSizeNameList(sizeList);

                if (sizeListDic.Contains(new KeyValuePair<string, IList>(typeId, sizeNameList)))
                    continue;

                // Assigning by key keeps one entry per typeid; a later row with the same typeid
                // replaces it with names read from the cache again.
                sizeListDic[typeId] = sizeNameList;
            }
        }

        /// <summary>
        /// Collects distinct sizegroupid values in first-seen order, skipping rows that GetRowData
        /// returns as null.
        /// </summary>
        private IList GetSizeGroupIdList(DressGrid grid)
        {
            IList groupIdList = new ArrayList();
            for (int i = 0; i < grid.RecordCount; i++)
            {
                IHashObject ho = grid.GetRowData(i);
                if (ho == null)
                {
                    continue;
                }

                string groupId = ho.GetValue<string>("sizegroupid");
                if (groupIdList.Contains(groupId))
                    continue;

                groupIdList.Add(groupId);
            }
            return groupIdList;
        }

        /// <summary>
        /// Each key of the size-group result maps to the name field of its entries, in order; a
        /// null input yields an empty dictionary.
        /// </summary>
        private IDictionary<string, IList<string>> GetPtypeSizeList(IHashObject sizeList)
        {
            if (sizeList == null)
                sizeList = new HashObject();

            IDictionary<string, IList<string>> ptypeSizeList = new Dictionary<string, IList<string>>();

            foreach (string key in sizeList.Keys)
            {
                IList<string> list = new List<string>();

                IList value = sizeList[key] as IList;
                for (int i = 0; i < value.Count; i++)
                {
                    list.Add(((IHashObject)value[i])["name"].ToString());
                }
                ptypeSizeList.Add(key, list);
            }
            return ptypeSizeList;
        }

        private string FormatReportName(IList<DressGrid> grids, string name)
        {
            DressGrid grid = grids[0];

            // Strips the last bracketed suffix before adding the new one, so printing again
            // replaces the tag instead of stacking it: Sales[标准] has [ at 5 and ] at 8, four
            // characters go, and a Master grid then yields Sales[总量]; a [ at position 0 is kept
            // because index1 must exceed 0.
            int index1 = name.LastIndexOf('[');
            int index2 = name.LastIndexOf(']');

            if (index1 > 0 && index2 > 0 && name[index2] == ']')
            {
                name = name.Remove(index1, index2 - index1 + 1);
            }

            switch (grid.DisplayMode)
            {
                case DressDisplayMode.Master:
                    return string.Format("{0}[总量]", name);
                case DressDisplayMode.Standard:
                    return string.Format("{0}[标准]", name);
                case DressDisplayMode.Detail:
                    return string.Format("{0}[明细]", name);
                default:
                    // Any other display mode throws and ends DoPrint.
                    throw new InvalidOperationException();
            }

        }

        /// <summary>
        /// Keeps the DressGrid entries in their order; a null array gives an empty list, which
        /// makes DoPrint return.
        /// </summary>
        private IList<DressGrid> GetDressGrids(DataGrid[] grids)
        {
            IList<DressGrid> dressGrids = new List<DressGrid>();

            if (grids == null)
            {
                return dressGrids;
            }

            for (int i = 0; i < grids.Length; i++)
            {
                DressGrid dressGrid = grids[i] as DressGrid;
                if (dressGrid != null)
                {
                    dressGrids.Add(dressGrid);
                }
            }

            return dressGrids;
        }


        /// <summary>
        /// getsizegroups
        /// 获得相应sizegroup下的所以size
        /// </summary>
        private IHashObject GetSizeGroups(IList detailList, int startIndex, bool showAllSizes)
        {
            IList groupIdList = new ArrayList();
            // Scans from startIndex to the end of detailList; total rows are skipped, and any
            // other row without a non-null typeid and sizegroupid throws InvalidProgramException,
            // which stops the print.
            for (int i = startIndex; i < detailList.Count; i++)
            {
                IHashObject detail = detailList[i] as IHashObject;

                //不处理合计数据
                string usercode = detail.GetValue<string>("usercode");
                if (usercode == "合计")
                {
                    continue;
                }
                if (!detail.ContainsKey("typeid") || detail["typeid"] == null)
                {
                    throw new InvalidProgramException("typeid不存在或为null!");
                }

                if (!detail.ContainsKey("sizegroupid") || detail["sizegroupid"] == null)
                {
                    throw new InvalidProgramException("sizegroupid不存在或为null!");
                }
                // With ShowAllSizes distinct size group ids are collected, otherwise distinct
                // typeids, and the flag goes along with them to the service call.
                if (showAllSizes)
                {
                    if (groupIdList.Contains(detail["sizegroupid"]))
                        continue;

                    groupIdList.Add(detail["sizegroupid"]);
                }
                else
                {
                    if (groupIdList.Contains(detail["typeid"]))
                        continue;

                    groupIdList.Add(detail["typeid"]);
                }
            }

            // 获得所有尺码数据信息
            IHashObject retValue = new DressDataServiceProxy().GetSizeGroups(groupIdList, showAllSizes);
            // ModifyDetailList looks entries of this result up by a row's sizegroupid; each entry
            // is a list of size objects carrying a sizeid.
            return retValue;
        }

        private void ModifyDetailList(IList detailList, DressGrid grid, IHashObject data, bool showAllSizes, IList<string> sizes, ref int startIndex)
        {
            // With no size groups it returns at once and startIndex stays where it was.
            if (data == null || data.Count == 0)
                return;

            for (int i = startIndex; i < detailList.Count; i++)
            {
                IHashObject detail = detailList[i] as IHashObject;
                if (!detail.ContainsKey("typeid") || !detail.ContainsKey("sizegroupid"))
                {
                    // A row lacking either key ends this grid's rows, and startIndex moves past it
                    // so the next grid begins after it.
                    startIndex = i + 1;
                    break;
                }

                if (!detail.ContainsKey("sizegroupid") || detail["sizegroupid"] == null)
                {
                    continue;
                }

                string sizegroupid = detail["sizegroupid"].ToString();
                if (!data.ContainsKey(sizegroupid))
                    continue;

         
                // The row's current size layout comes from the grid's cache by typeid; without
                // one, the row keeps its old values.
                IList sizelist = grid.CacheWorker.GetSizeList(detail["typeid"].ToString(), false);
                if (sizelist == null)
                    continue;
                 

                //获取新的尺码组
                IHashObject newSizeObject = GetNewSizeObject(data[sizegroupid] as IList, sizelist, detail);
                // count is the group's size count, so size_0 up to size_{count-1} are replaced,
                // while any old key beyond that count keeps its value.
                int count = (data[sizegroupid] as IList).Count;
                //删除旧尺码组
                RemoveOldSizeGroup(detail, count);
                //添加新尺码组
                AddNewSizeGourp(detail, newSizeObject, showAllSizes);

                if (!showAllSizes)
                {
                    // Only the row at absolute index 0 seeds emptySizeList here, so only a grid
                    // whose rows begin at the top of detailList seeds it.
                    if (i == 0)
                    {
                        foreach (var expandColumn in grid.ExpandColumns)
                        {
                            if (showAllSizes)
                                continue;

                            SetSizes(detail, sizes, expandColumn.Key);
                        }
                    }
                    UpdateEmptySizeList(detail, sizes, showAllSizes);
                }
            }
        }

        /// <summary>
        /// Positions follow the group, values follow the old layout: with group sizeids 10, 20, 30,
        /// old sizeids 20, 30 and row values size_0 5, size_1 7, the result is size_0 null, size_1
        /// 5, size_2 7.
        /// </summary>
        private IHashObject GetNewSizeObject(IList sizeGroup, IList oldSizeList, IHashObject detailObject)
        {
            IHashObject retValue = new HashObject();
            for (int i = 0; i < sizeGroup.Count; i++)
            {
                IHashObject newSize = sizeGroup[i] as IHashObject;
                //原始尺码组中ID
                int newSizeId = newSize.GetValue<int>("sizeid");
                int count = 0;
                for (int j = 0; j < oldSizeList.Count; j++)
                {
                    IHashObject oldSize = oldSizeList[j] as IHashObject;
                    if (oldSize.GetValue<int>("sizeid") == newSizeId)
                    {
                        retValue[string.Format("size_{0}", i)] = detailObject[string.Format("size_{0}", j)];
                        count++;
                        break;
                    }
                }

                if (count == 0)
                    retValue[string.Format("size_{0}", i)] = null;
            }
            return retValue;
        }

        private void RemoveOldSizeGroup(IHashObject detail, int sizeCount)
        {
            //size_0
            //size_1
            //size_2....size_n
            for (int i = 0; i < sizeCount; i++)
            {
                string key = string.Format("size_{0}", i);
                if (detail.ContainsKey(key))
                    detail.Remove(key);
            }
        }

        private void AddNewSizeGourp(IHashObject detail, IHashObject newSizeList, bool showAllSizes)
        {
            // Copies every key, including the null entries for sizes the product lacks.
            foreach (string key in newSizeList.Keys)
            {
                detail[key] = newSizeList[key];
            }
        }

        // 计算那个尺码是否空
        private void UpdateEmptySizeList(IHashObject detail, IList<string> sizeExpands, bool showAllSizes)
        {
            // Keys absent from the row, total rows and rows without a fullname are skipped, so
            // only real product rows can mark a column as used.
            foreach (string key in sizeExpands)
            {
                if (!detail.ContainsKey(key))
                {// 这个尺码没被使用
                    continue;
                }

                string code = detail.GetValue<string>("usercode");
                string fullname = detail.GetValue<string>("fullname");
                if (string.IsNullOrEmpty(fullname) || code == "合计")
                {//规格数据没有用到
                    continue;
                }
                string value = detail.GetValue<string>(key);
                UpdateEmptySizeList(value, key, showAllSizes);
            }
        }

        private void UpdateEmptySizeList(string value, string key, bool showAllSizes)
        {
            if (showAllSizes)
                return;

            // An empty or zero value leaves the column listed; any other number, negative
            // included, removes it, and text that is not a decimal makes decimal.Parse throw.
            if (string.IsNullOrEmpty(value) || decimal.Parse(value) == 0)
            {
            }
            else if (emptySizeList.Contains(key))
            {
                emptySizeList.Remove(key);
            }
        }

        private void ModifyDetailList(IList detailList, IDictionary<string, IList> sizeListDic)
        {
            // Builds one name row per run of rows with the same typeid, then inserts them into
            // detailList.
            IHashObjectList newRowList = GetNewRowList(detailList, sizeListDic);
            ModifyDetailList(detailList, newRowList);
        }
    
        private void ModifyDetailList(IList detailList, IHashObjectList newRowList)
        {
            // Inserting from the last recorded index backward keeps earlier positions valid: with
            // runs starting at 0 and 3, inserting at 3 and then at 0 puts both name rows right
            // above their runs, while the other order would shift the second run to 4.
            for (int i = newRowList.Count - 1; i >= 0; i--)
            {
                IHashObject hoIndexNewRow = newRowList[i];
                detailList.Insert(hoIndexNewRow.GetValue<int>("index"), hoIndexNewRow["newrow"] as IHashObject);
            }
        }

        private IHashObjectList GetNewRowList(IList detailList, IDictionary<string, IList> sizeListDic)
        {
            IHashObjectList newRowList = new HashObjectList();

            int nowIndex = 0;
            int fromIndex, toIndex;
            // Each pass yields a maximal run of adjacent rows sharing a typeid; a total row forms
            // a run of its own because CheckDetailObject rejects it.
            while (TryGetIndex(detailList, nowIndex, out fromIndex, out toIndex))
            {
                nowIndex = toIndex + 1;

                IHashObject hoIndexNewRow = new HashObject();
                
                IHashObject detailNow = detailList[fromIndex] as IHashObject;

                // 是合计的，跳过
                string strCode = detailNow.GetValue<string>("usercode");
                // Totals get no name row.
                if (strCode == "合计")
                    continue;

                // 根据类型名称获取相应尺码信息
                string type = detailNow.GetValue<string>("typeid");

                // 把尺码改成动态的，不一定是size_0,size_1...
                IHashObject newRow = CopyRow(detailNow);
                newRow["typeid"] = type;
                // Every typeid reached here must be in sizeListDic, or the dictionary indexer
                // throws KeyNotFoundException.
                SetSizeName(newRow, sizeListDic[type]);

                // fromIndex is the position before any insertion, which only stays correct because
                // ModifyDetailList inserts back to front.
                hoIndexNewRow["index"] = fromIndex;
                hoIndexNewRow["newrow"] = newRow;

                newRowList.Add(hoIndexNewRow);
            }
            return newRowList;
        }

        private bool TryGetIndex(IList detailList, int nowIndex, out int fromIndex, out int toIndex)
        {
            fromIndex = nowIndex;
            toIndex = nowIndex;

            // Fails only when nowIndex is outside detailList, which is how GetNewRowList's loop
            // ends.
            if(!TryGetIndex(detailList,nowIndex, out fromIndex, true))
            {
                return false;
            }
            if (!TryGetIndex(detailList, nowIndex, out toIndex, false))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// forword true walks toward 0 and false toward the end, comparing each row with the row at
        /// now; the walk stops at the first out-of-bounds or differing row and steps back one. E.g.
        /// typeids A, A, B and now 0: backward stops at -1 and gives 0, forward stops at 2 and
        /// gives 1, so the run is 0..1.
        /// </summary>
        public static bool TryGetIndex(IList detailList,int now, out int index, bool forword)
        {
            index = now;
            if (!CheckDetailListBoundary(detailList, index))
                return false;

            // 向上
            while (true)
            {
                index = forword ? index - 1 : index + 1;
                if (!CheckDetailListBoundary(detailList, index))
                    break;

                if (!CheckDetailObject(detailList[now] as IHashObject, detailList[index] as IHashObject))
                    break;
            }

            index = forword ? index + 1 : index - 1;
            return true;
        }

        private static bool CheckDetailListBoundary(IList detailList, int index)
        {
            if (detailList == null)
                return false;

            if (index < 0)
                return false;

            if (index >= detailList.Count)
                return false;

            return true;
        }

        private static bool CheckDetailObject(IHashObject detailA, IHashObject detailB)
        {
            // Rows share a run only if neither is a total and their typeid strings compare equal;
            // a missing or null typeid on either throws InvalidProgramException.
            if (detailA.GetValue<string>("usercode") == "合计")
                return false;

            if (detailB.GetValue<string>("usercode") == "合计")
                return false;

            string key = "typeid";
            if (!detailA.ContainsKey(key) || detailA[key] == null || 
                !detailB.ContainsKey(key) || detailB[key] == null)
            {
                throw new InvalidProgramException("typeid不存在或为null!");
            }


            if (string.Compare(detailA.GetValue<string>(key), detailB.GetValue<string>(key)) != 0)
            {
                return false;
            }

            return true;
        }

        private IHashObject GetNextDetail(string key, string value, IList detailList, ref int nextIndex)
        {
            // Total rows are passed over by recursing with nextIndex advanced; reaching the list's
            // end returns an empty HashObject.
            if (nextIndex == detailList.Count)
            {
                return new HashObject();
            }
            IHashObject detail = detailList[nextIndex] as IHashObject;
            if (detail.GetValue<string>("usercode") == "合计")
            {
                nextIndex += 1;
                return GetNextDetail(key, value, detailList, ref nextIndex);
            }

            return detail;
        }

        private IHashObject CopyRow(IHashObject oldRow)
        {
            //目标是：生成新的row，不再是旧的
            IHashObject newRow = new HashObject();

            // Keeps the source row's key set but blanks every value, so the inserted row shows
            // only what SetSizeName writes.
            foreach (string key in oldRow.Keys)
            {
                newRow[key] = "";
            }

            return newRow;
        }

        private static IList  GetSizeNameList(IList sizeList)
        {
            if(sizeList==null
                ||sizeList.Count==0)
                return new ArrayList();

            IList retValue = new ArrayList();

            // The cache's size list has to be an object array here; any other IList makes this
            // cast throw InvalidCastException.
            var itemArray = (object[])sizeList;
            for(int i=0;i<itemArray.Length;++i)
            {
                var row = itemArray[i] as IHashObject;
                retValue.Add(row.GetValue<string>("sizename"));
            }
            return retValue;
        }

        private static void SetSizeName(IHashObject newRow, IList sizeNameList)
        {
            // Name i goes under size_i, e.g. S and M give size_0 S and size_1 M; the other size_
            // keys keep CopyRow's blank.
            for (int i = 0; i < sizeNameList.Count; i++)
            {
                string key = string.Format("size_{0}", i);
                newRow[key] = sizeNameList[i].ToString();
            }
        }

        // 把横向的字段，每行都重复
        private IHashObject GetExpandDesignObject(IHashObject ho, int pre)
        {
            IHashObject retValue = new HashObject();

            // Labels follow ho's key order, numbered from 1: pre 0 gives 尺码1, 尺码2, and pre 2 gives
            // 尺码2_1, 尺码2_2.
            int i = 1;

            foreach (string key in ho.Keys)
            {
                if (pre == 0)
                {
                    retValue[key] = string.Format("尺码{0}", i);
                }
                else
                {
                    retValue[key] = string.Format("尺码{0}_{1}", pre, i);
                }
                i++;
            }

            return retValue;
        }

        /// <summary>
        /// Header entry i becomes column expandField_i with trailing newline characters trimmed;
        /// e.g. field size with entries S and M gives size_0 S and size_1 M, and unless
        /// ShowAllSizes is set, a column listed in emptySizeList is left out.
        /// </summary>
        private IHashObject _GetExpandHashObject(string expandField, IList<string> list, bool showAllSizes)
        {
            HashObject hoHeader = new HashObject();

            for (int i = 0; i < list.Count; i++)
            {
                string strFullSize = list[i].TrimEnd(Environment.NewLine.ToCharArray());
                string columnName = string.Format("{0}_{1}", expandField, i);

                if (!showAllSizes && emptySizeList.Contains(columnName))
                    continue;

                hoHeader[columnName] = strFullSize;
            }

            return hoHeader;
        }

        private void _SetExpandString(IList<string> list, HashSet<string> hs, IDictionary<string, IList<string>> ptypeSizeList)
        {
            foreach (KeyValuePair<string, IList<string>> kv in ptypeSizeList)
            {
                // _CheckSizeList returns false for a list not seen before and records it at the
                // same time, so each new list is merged exactly once.
                if (!_CheckSizeList(hs, kv.Value))
                {
                    _MergeSizeList(list, kv.Value);
                }
            }
        }

        private void GetDetailSizeList(IList sizeList, IHashObject detail)
        {
            // Each size_ key is added once, in first-seen order across rows.
            foreach (string key in detail.Keys)
            {
                if (key.StartsWith("size_"))
                {
                    if (!sizeList.Contains(key))
                        sizeList.Add(key);
                }
            }

        }

        private void _SetExpandString(IList<string> list, IList detailList)
        {
            IList sizeList = new ArrayList();
            foreach (IHashObject detail in detailList)
            {
                string strCode = detail.GetValue<string>("usercode");
                if (strCode == "合计")
                    continue;

                // Name rows are counted too, but they repeat the keys of the rows they were copied
                // from, so they add no new keys.
                GetDetailSizeList(sizeList, detail);
            }
            _SetExpandString(list, sizeList.Count);
        }

        private void _SetExpandString(IList<string> list, int sizeListCount)
        {
            for (int i = 0; i < sizeListCount; i++)
            {
                // Nothing is added when the count is zero, which DoPrint then treats as all
                // columns empty.
                list.Add("");
            }

        }

        private static void _MergeSizeList(IList<string> targetList, IList<string> sourceList)
        {
            // When the source group is longer, the extra header cells are first padded with as
            // many newlines as cell 0 already holds, then get the line break the other cells get,
            // so the new name lands on the same line as in the other columns.
            int oldCount = targetList.Count;
            int c = sourceList.Count - targetList.Count;
            // 填充targetList不够的列
            for (int i = 0; i < c; i++)
            {
                string s = _GetDefaultSizeString(targetList);
                targetList.Add(s);
            }
            // 向targetList中追加sourceList中的元素
            for (int i = 0; i < targetList.Count; i++)
            {
                string s = string.Empty;
                // A cell that already has text, or a padded cell when earlier lists exist, gets a
                // line break first, so every cell keeps the same number of lines.
                if (!string.IsNullOrEmpty(targetList[i]) || (i >= oldCount && oldCount > 0))
                {
                    s = Environment.NewLine;
                }

                if (i < sourceList.Count)
                {
                    s += sourceList[i];
                }
                else
                {
                    // A shorter list fills the rest with an ideographic space: target S, M, L
                    // merged with A gives S, line break, A, then M and L each followed by a line
                    // break and that space.
                    s += "　";
                }

                targetList[i] += s;
            }
        }

        private static string _GetDefaultSizeString(IList<string> list)
        {
            string s = string.Empty;
            if (list.Count > 0)
            {
                // Cell 0 is never padded, so its line-break count is the number of lists merged so
                // far, less one.
                string s2 = list[0];
                if (!string.IsNullOrEmpty(s2))
                {
                    int pos = 0;
                    // E.g. S, line break, A holds one newline, so the padding is one newline.
                    while ((pos = s2.IndexOf(Environment.NewLine, pos)) > -1)
                    {
                        s += Environment.NewLine;
                        pos += Environment.NewLine.Length;
                    }
                }
            }
            return s;
        }

        private bool _CheckSizeList(HashSet<string> hs, IList<string> list)
        {
            // A list whose signature is already present counts as seen; because _AppandHashString
            // also stores prefixes, merging S, M, L makes a later S, M count as seen.
            string s = _GetHashString(list, list.Count);
            if (!hs.Contains(s))
            {
                _AppandHashString(hs, list);
                return false;
            }

            return true;
        }

        private void _AppandHashString(HashSet<string> hs, IList<string> list)
        {
            int len = list.Count;

            string s = _GetHashString(list, len);
            // Stores the signature and then shorter prefixes until one is already present; after
            // S, M, L, adding S, X stores S, X and stops at S.
            while (!hs.Contains(s))
            {
                hs.Add(s);
                len--;

                s = _GetHashString(list, len);
            }
        }

        private string _GetHashString(IList<string> list, int len)
        {
            string s = string.Empty;
            // Joins the first len items, each followed by a separator, so lists that differ only
            // in how names split between items give different signatures; a len of zero or less
            // gives an empty signature.
            for (int i = 0; i < list.Count && i < len; i++)
            {
                s += list[i];
                s += "[*#@]";
            }
            return s;
        }
    }
}
