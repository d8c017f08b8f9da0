/*
 * Before a report prints, this code spreads each size-dimension grid's expand columns into one
 * printed column per size position. Each header cell stacks, on separate lines, the size names
 * from every distinct product size list. DoPrint gathers the grids' expand columns and paged size
 * lists, merges the lists into a shared header list through _SetExpandString, _CheckSizeList and
 * _MergeSizeList, and then hands each expand column a key-to-header map and a key-to-caption map
 * through the event's ExpandColumn. Other helpers rewrite detail rows against server size groups,
 * insert one header row in front of each run of rows with the same typeid, and track size columns
 * that stay empty. The emptySizeList field is shared state: SetSizes adds candidate keys,
 * UpdateEmptySizeList removes keys that hold a value, and RemoveEmptySize and _GetExpandHashObject
 * read what is left.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Service.Proxy;
using SelneFen.Controls;

namespace CarpaClient.Controls
{
    /// <summary>
    /// 分销文件处理类。
    /// </summary>
    public class DrpReportInterceptor : IReportInterceptor
    {
        #region IReportInterceptor Members

        /// <summary>
        /// 打印事件。
        /// </summary>
        /// <param name="e">参数。</param>
        void IReportInterceptor.DoBeforePrint(ReportInterceptorBeforePrintEventArgs e)
        {
            // The explicit interface member only forwards to DoPrint, so the interface call and a
            // direct DoPrint call behave the same.
            this.DoPrint(e);
        }

        #endregion

        /// <summary>
        /// Keys of expanded size columns still taken as empty; it lives with the interceptor
        /// instance, so entries carry over between print calls on the same instance.
        /// </summary>
        private IList emptySizeList = new ArrayList();

        /// <summary>
        /// 不带分栏的尺测的打印处理。
        /// </summary>
        /// <param name="e">参数。</param>
        public void DoPrint(ReportInterceptorBeforePrintEventArgs e)
        {
            // list holds one header string per size position and is grown by _MergeSizeList; hs
            // keeps fingerprints of size lists already merged, so a repeated list or a prefix of
            // one is merged only once.
            IList<string> list = new List<string>();
            var hs = new HashSet<string>();
            var expandColumns = new Dictionary<string, string>();//临时保存所有的横向合并折叠后的尾部头。
            // Only the DrpGrid entries of e.Grids are used; if there are none, the method ends at
            // once.
            IList<DrpGrid> drpGrids = GetDrpGrids(e.Grids);
            if (drpGrids.Count == 0) return;
            // Only the first DrpGrid's DisplayDimension decides whether anything is expanded; the
            // other grids are checked one by one in SetSizeListForExpandHeader.
            if (!(drpGrids[0].DisplayDimension == Convert.ToUInt32(global::CarpaClient.LocalConst.DisplayDimensionType.Size))) return;
            // With showAllSizes true, _GetExpandHashObject keeps every size position and ignores
            // emptySizeList.
            bool showAllSizes = true; //扩展尺码显示选项设置。
            IList detailList = e.DetailList;
            #region 读取尺码并设置扩展的尺码列.
            SetSizeListForExpandHeader(list, hs, expandColumns, drpGrids, detailList, showAllSizes);
            #endregion

            #region 遍历输出.
            int m = 1;
            // Every expand column gets the same size positions from list; m numbers the columns
            // from 1 in the dictionary's enumeration order.
            foreach (KeyValuePair<string, string> kvp in expandColumns)
            {
                // ho1 maps each expanded key such as {column}_{i} to its stacked size names, and
                // ho2 maps the same keys to captions.
                IHashObject ho1 = _GetExpandHashObject(kvp.Key, list, showAllSizes);
                // A single expand column gets plain captions (尺码1, 尺码2, ...); with several columns
                // the column number is put in front, e.g. the second column's captions are 尺码2_1,
                // 尺码2_2.
                IHashObject ho2 = this.GetExpandDesignObject(ho1, expandColumns.Count == 1 ? 0 : m);
                // Inside this loop the title depends only on m, e.g. the first column is titled
                // 全部尺码1.
                e.ExpandColumn(kvp.Value, ho1, ho2, expandColumns.Count == 0 ? "全部尺码" : string.Format("全部尺码{0}", m));
                m++;
            }
            #endregion
        }

        //将表格中的所有尺测都放在一个list中，然后插入列名称
        private void SetSizeListForExpandHeader(IList<string> list, HashSet<string> hs, IDictionary<string, string> expandColumns, IList<DrpGrid> drpGrids, IList detailList, bool showAllSizes)
        {
            IList<string> sizes = new List<string>();
            foreach (Galbenia.Windows.Controls.DataGrid dg in drpGrids)
            {
                DrpGrid grid = dg as DrpGrid;
                // Grids that are not DrpGrids, or are not in size display, are skipped, so a mixed
                // array contributes only its size grids.
                if (grid == null || grid.DisplayDimension != Convert.ToUInt32(global::CarpaClient.LocalConst.DisplayDimensionType.Size))
                    continue;
                foreach (KeyValuePair<string, string> kvp1 in grid.ExpandColumns)
                {
                    // A key shared by several grids keeps the value from the last grid that has
                    // it.
                    expandColumns[kvp1.Key] = kvp1.Value;
                }
                IDictionary<string, IList<string>> ptypeSizeList = null;
                // Only paged grids contribute size lists; for the others ptypeSizeList stays null
                // and _SetExpandString returns without touching list.
                if (grid.HasPager)
                    ptypeSizeList = grid.PtypeSizeListDict;
                _SetExpandString(list, hs, ptypeSizeList);
            }
        }
        //明细行里读取尺测，并加入已读取的尺码集合中，同时保存空尺码列
        private void SetSizes(IHashObject detail, IList<string> sizes, string cexpandColumnKey)
        {
            foreach (string key in detail.Keys)
            {
                // A key belongs to this expand column when it starts with the column key plus an
                // underscore, e.g. size_3 for key size; sizes keeps each key once.
                if (key.StartsWith(String.Format("{0}_", cexpandColumnKey)) && !sizes.Contains(key))
                {
                    // Each newly seen column starts out as empty, and UpdateEmptySizeList removes
                    // it later once a real row holds a value.
                    emptySizeList.Add(key);//扩展列的头
                    sizes.Add(key);
                }
            }
        }

        //移除空尺码列
        private void RemoveEmptySize(IDictionary<string, IList<string>> ptypeSizeList)
        {
            string sizePrefix = "size_";
            int nlslen = sizePrefix.Length;
            foreach (KeyValuePair<string, IList<string>> kvp in ptypeSizeList)
            {
                IList<string> value = kvp.Value;
                //注意：这里是倒着删的，不要修改！
                for (int index = emptySizeList.Count - 1; index >= 0; index--)
                {
                    // Each entry must be "size_" followed by an integer, and that integer is the
                    // position to remove; Convert.ToInt32 throws for anything else.
                    int size = Convert.ToInt32(emptySizeList[index].ToString().Substring(nlslen));
                    // Positions past the end of this product's list are ignored. Each RemoveAt
                    // shifts later names down, so walking emptySizeList from its end removes
                    // higher positions first when the entries were added in ascending order.
                    if (size < value.Count)
                    {
                        value.RemoveAt(size);
                    }
                }
            }
        }

        //将折叠后的数据插入到明细集合中，并且计算空尺码列
        private void InsertSizeIntoDetailList(IHashObjectList detailList, IList<string> list, HashSet<string> hs, IDictionary<string, string> expandColumns, IList<DressGrid> dressGrids, bool showAllSizes)
        {
            // sizeListDic maps typeid to size names for non-paged grids. hasPager turns on as soon
            // as one standard grid has a pager, and that stops row insertion for all of them.
            var sizeListDic = new Dictionary<string, IList>();
            bool hasPager = false;
            int dressGridCount = 0;//用于记录全部尺码中有几个dressgrid
            IList<string> sizes = new List<string>();
            foreach (Galbenia.Windows.Controls.DataGrid dg in dressGrids)
            {
                DressGrid grid = dg as DressGrid;
                // Only dress grids in Standard display mode take part and are counted.
                if (grid == null || DressDisplayMode.Standard != grid.DisplayMode)
                    continue;
                dressGridCount++;
                this.SetExpandColumsAndSizes(detailList, expandColumns, showAllSizes, sizes, grid);
                if (grid.HasPager)
                {
                    hasPager = true;
                    IDictionary<string, IList<string>> ptypeSizeList = grid.PtypeSizeListDict;
                    _SetExpandString(list, hs, ptypeSizeList);
                }
                else
                {
                    this.SetSizeListDic(grid, sizeListDic);
                }
            }
            // Header rows go into detailList only when at least one grid was counted and none of
            // them was paged. After that every row rechecks emptySizeList, and list gets one empty
            // header per distinct size_ key.
            if (!hasPager && dressGridCount > 0)
            {
                this.ModifyDetailList(detailList, sizeListDic);
                foreach (IHashObject detail in detailList)
                {
                    //已经移除的空列看看是否在sizes里存在，如果存在则去掉
                    this.UpdateEmptySizeList(detail, sizes);
                }
                _SetExpandString(list, detailList);
            }
        }

        //设置扩展列的列名 设置扩展列的尺码
        private void SetExpandColumsAndSizes(IList detailList, IDictionary<string, string> expandColumns,
                                                                                bool showAllSizes,
                                                                                IList<string> sizes,
                                                                                DressGrid grid)
        {
            // Size keys are read from the first detail row alone; a null or empty detailList
            // leaves both expandColumns and sizes untouched.
            if (detailList == null || detailList.Count == 0) return;
            IHashObject detail = detailList[0] as IHashObject;
            foreach (KeyValuePair<string, string> kvp2 in grid.ExpandColumns)
            {
                expandColumns[kvp2.Key] = kvp2.Value;
                // With showAllSizes set, no size keys are gathered, so emptySizeList gets nothing
                // from this grid.
                if (showAllSizes)
                    continue;
                SetSizes(detail, sizes, kvp2.Key);
            }
        }

        //key是typeid,value是尺码列表 ex:"Y11284","领口|面料|下摆|前中长|身肥|身围|袖长"
        private void SetSizeListDic(DressGrid grid, IDictionary<string, IList> sizeListDic)
        {
            for (int index = 0; index < grid.RecordCount; index++)
            {
                IHashObject rowObj = grid.GetRowData(index);
                // A row without typeid ends the whole scan, so rows after it are not recorded.
                if (!rowObj.ContainsKey("typeid"))
                {
                    return;
                }
                string typeId = rowObj.GetValue<string>("typeid");
                // Size names are looked up in the grid's cache by typeid and stored under that
                // typeid.
                IList oldSizeList = grid.CacheWorker.GetSizeList(typeId);
                IList nameList = GetSizeNameList(oldSizeList);
                if (sizeListDic.Contains(new KeyValuePair<string, IList>(typeId, nameList)))
                    continue;
                sizeListDic[typeId] = nameList;
            }
        }

        /// 获取sizeGroupList
        private IList GetSizeGroupIdList(DressGrid grid)
        {
            IList sizeGroupIds = new ArrayList();
            for (int index = 0; index < grid.RecordCount; index++)
            {
                IHashObject rowObj = grid.GetRowData(index);
                // Collects each distinct sizegroupid of the grid's rows in first-seen order; rows
                // returned as null are skipped.
                if (rowObj == null) continue;
                string sizeGroupId = rowObj.GetValue<string>("sizegroupid");
                if (sizeGroupIds.Contains(sizeGroupId))
                    continue;
                sizeGroupIds.Add(sizeGroupId);
            }
            return sizeGroupIds;
        }

        /// 将取出sizeList转换为List<...>
        private IDictionary<string, IList<string>> GetPtypeSizeList(IHashObject sizeList)
        {
            // A null input yields an empty dictionary. Otherwise every value must be an IList of
            // hash objects with a name field, and each key maps to those names in order.
            if (sizeList == null)
                sizeList = new HashObject();

            IDictionary<string, IList<string>> list = new Dictionary<string, IList<string>>();
            foreach (string key in sizeList.Keys)
            {
                IList<string> item = new List<string>();
                IList value = sizeList[key] as IList;
                for (int index = 0; index < value.Count; index++)
                {
                    item.Add(((IHashObject)value[index])["name"].ToString());
                }
                list.Add(key, item);
            }
            return list;
        }

        private IList<DrpGrid> GetDrpGrids(Galbenia.Windows.Controls.DataGrid[] grids)
        {
            IList<DrpGrid> list = new List<DrpGrid>();
            // A null array gives an empty list, which makes DoPrint return at once.
            if (grids == null)
            {
                return list;
            }
            for (int index = 0; index < grids.Length; index++)
            {
                DrpGrid d = grids[index] as DrpGrid;
                if (d != null)
                {
                    list.Add(d);
                }
            }
            return list;
        }

        private IHashObject GetSizeGroups(IList detailList, int startIndex)
        {
            IList sizeGroupIds = new ArrayList();
            // The scan starts at startIndex and skips total rows (usercode 合计); any other row
            // without a typeid or sizegroupid aborts with InvalidProgramException.
            for (int index = startIndex; index < detailList.Count; index++)
            {
                IHashObject rowObj = detailList[index] as IHashObject;
                if (rowObj.GetValue<string>("usercode") == "合计")
                    continue;
                if (!rowObj.ContainsKey("typeid") || rowObj["typeid"] == null)
                {
                    throw new System.InvalidProgramException("typeid不存在或为null!");
                }
                if (!rowObj.ContainsKey("sizegroupid") || rowObj["sizegroupid"] == null)
                {
                    throw new System.InvalidProgramException("sizegroupid不存在或为null!");
                }
                if (sizeGroupIds.Contains(rowObj["sizegroupid"]))
                    continue;
                sizeGroupIds.Add(rowObj["sizegroupid"]);
            }

            // The distinct ids are fetched in a single call through DressDataServiceProxy.
            IHashObject sizeGroups = new DressDataServiceProxy().GetSizeGroups(sizeGroupIds, true);
            return sizeGroups;
        }

        /// <summary>
        /// SizeGroup数据转成明细数据
        /// </summary>
        private void ModifyDetailList(IList detailList,
                                                                DressGrid grid,
                                                                IHashObject data,
                                                                bool showAllSizes,
                                                                IList<string> sizes,
                                                                ref int startIndex)
        {
            // Null or empty size-group data leaves the rows unchanged and startIndex as it was.
            if (data == null || data.Count == 0)
                return;
            for (int detailIndex = startIndex; detailIndex < detailList.Count; detailIndex++)
            {
                IHashObject detail = detailList[detailIndex] as IHashObject;
                // A row missing typeid or sizegroupid ends this pass and moves startIndex just
                // past it, so the caller can resume from the next row.
                if (!detail.ContainsKey("typeid") || !detail.ContainsKey("sizegroupid"))
                {
                    startIndex = detailIndex + 1;
                    return;
                }
                if (!detail.ContainsKey("sizegroupid") || detail["sizegroupid"] == null)
                    continue;
                string sizeGroup = detail["sizegroupid"].ToString();
                if (!data.ContainsKey(sizeGroup))
                    continue;
                // Each row is remapped from its product's old size order (from the grid cache) to
                // the size group's order. For example, old size ids [10,20,30] and group [20,40]
                // make size_0 the old size_1 and size_1 null.
                IList list = grid.CacheWorker.GetSizeList(detail["typeid"].ToString());
                IHashObject newSizeList = GetNewSizeObject(data[sizeGroup] as IList, list, detail);
                int sizeCount = (data[sizeGroup] as IList).Count;
                // Only size_0 up to size_(n-1) are removed, where n is the new group's length; any
                // old key at or beyond n stays on the row.
                this.RemoveOldSizeGroup(detail, sizeCount); //注：该方法中会过滤空列。
                this.AddNewSizeGourp(detail, newSizeList, showAllSizes);
                // With showAllSizes set, the loop ends after the first row it converts, and no
                // empty-column tracking happens.
                if (showAllSizes)
                    break;
                // Size keys are collected only when row 0 itself is converted, which needs
                // startIndex to be 0.
                if (!showAllSizes && detailIndex == 0)
                {
                    foreach (KeyValuePair<string, string> kvp2 in grid.ExpandColumns)
                    {
                        if (showAllSizes)
                            break;
                        SetSizes(detail, sizes, kvp2.Key);
                    }
                }
                this.UpdateEmptySizeList(detail, sizes);
            }
        }

        //获取新的尺码对像
        private IHashObject GetNewSizeObject(IList sizeGroup, IList oldSizeList, IHashObject detailObject)
        {
            IHashObject newSizes = new HashObject();
            // Each new position index1 is filled from the old position that holds the same sizeid,
            // or set to null when the old list has no such size; hasSize only records whether a
            // match was found.
            for (int index1 = 0; index1 < sizeGroup.Count; index1++)
            {
                IHashObject hoNewSize = sizeGroup[index1] as IHashObject;
                int newSizeId = hoNewSize.GetValue<int>("sizeid");
                int hasSize = 0;
                for (int index2 = 0; index2 < oldSizeList.Count; index2++)
                {
                    if ((oldSizeList[index2] as IHashObject).GetValue<int>("sizeid") == newSizeId)
                    {
                        newSizes[string.Format("size_{0}", index1)] = detailObject[string.Format("size_{0}", index2)];
                        hasSize++;
                        break;
                    }
                }
                if (hasSize == 0)
                    newSizes[string.Format("size_{0}", index1)] = null;

            }
            return newSizes;
        }

        //移除以前的SizeGourp数据
        private void RemoveOldSizeGroup(IHashObject detail, int sizeCount)
        {
            for (int index = 0; index < sizeCount; index++)
            {
                string key = string.Format("size_{0}", index);
                if (detail.ContainsKey(key))
                    detail.Remove(key);
            }
        }

        //添加尺码数量
        private void AddNewSizeGourp(IHashObject detail, IHashObject newSizeList, bool showAllSizes)
        {
            foreach (string name in newSizeList.Keys)
            {
                // Keys in newSizeList overwrite same-named keys on the row.
                detail[name] = newSizeList[name];
            }
        }

        private void UpdateEmptySizeList(IHashObject detail, IList<string> sizeExpands)
        {
            //以下会把非空的列从空列表中删除
            foreach (string size in sizeExpands)
            {
                // A key counts as filled only on a row that has it, has a non-empty usercode, and
                // is not a total row.
                if (!detail.ContainsKey(size)) continue;
                string usercode = detail.GetValue<string>("usercode");
                if (string.IsNullOrEmpty(usercode) || usercode == "合计")
                    continue;
                string value = detail.GetValue<string>(size);
                UpdateEmptySizeList(value, size);
            }
        }

        private void UpdateEmptySizeList(string value, string key)
        {
            // A null or empty value keeps the key in emptySizeList; any other value removes it for
            // good.
            if (string.IsNullOrEmpty(value)) return;
            if (emptySizeList.Contains(key))
                emptySizeList.Remove(key);
        }

        //适应key是typeid value是尺码列表 数据结构的修改！sizeListDic:已经去重
        private void ModifyDetailList(IList detailList, IDictionary<string, IList> sizeListDic)
        {
            IHashObjectList newRowList = this.GetNewRowList(detailList, sizeListDic);
            ModifyDetailList(detailList, newRowList);
        }

        //插入新行
        private void ModifyDetailList(IList detailList, IHashObjectList newRowList)
        {
            // Rows are inserted from the last recorded index to the first, because an insert
            // shifts only the rows after it. For indexes 0 and 3, inserting at 3 first keeps 0
            // valid, while the other order would push the row at 3 to 4.
            for (int index = newRowList.Count - 1; index >= 0; index--)
            {//重要：从尾部向前添加
                IHashObject item = newRowList[index];
                detailList.Insert(item.GetValue<int>("index"), (item["newrow"] as IHashObject));
            }
        }

        //计算并构建折叠后的新行(注意这里计算行的结果，仅仅是描述折叠后的尺码的状态，并未更改任何原始数据)
        private IHashObjectList GetNewRowList(IList detailList, IDictionary<string, IList> sizeListDic)
        {
            IHashObjectList list = new HashObjectList();
            int nowIndex = 0;
            int fromIndex, toIndex;
            // Each pass yields one run of adjacent rows with the same typeid, from fromIndex to
            // toIndex, and the next pass starts right after it; the loop ends when nowIndex passes
            // the end.
            while (TryGetIndex(detailList, nowIndex, out fromIndex, out toIndex))
            {
                nowIndex = toIndex + 1;

                IHashObject item = new HashObject();
                IHashObject oldRow;
                oldRow = detailList[fromIndex] as IHashObject;
                if (oldRow.GetValue<string>("usercode") == "合计")//合计的数据就不折叠了
                    continue;
                string typeID = oldRow.GetValue<string>("typeid");
                // The header row has every key of the run's first row blanked, then typeid
                // restored and size_N set to the product's size names. sizeListDic must hold every
                // typeid met here, or the lookup throws KeyNotFoundException.
                IHashObject newRow = this.CopyRow(oldRow);
                newRow["typeid"] = typeID;
                SetSizeName(newRow, sizeListDic[typeID]);
                // fromIndex is where the header row is placed, in front of its run.
                item["index"] = fromIndex;
                item["newrow"] = newRow;
                list.Add(item);
            }
            return list;
        }

        //判断当前指针在行集指定方向是否是下一个分组中的行
        private bool TryGetIndex(IList detailList, int nowIndex, out int fromIndex, out int toIndex)
        {
            fromIndex = nowIndex;
            toIndex = nowIndex;
            // The backward scan finds the first row of the run and the forward scan the last;
            // either fails only when nowIndex is outside the list.
            if (!TryGetIndex(detailList, nowIndex, out fromIndex, true))
                return false;
            if (!TryGetIndex(detailList, nowIndex, out toIndex, false))
                return false;
            return true;
        }

        public static bool TryGetIndex(IList detailList,
                                       int now,
                                       out int index,
                                       bool forword)
        {
            index = now;
            if (!CheckDetailListBoundary(detailList, index))
                return false;
            // The scan moves one row at a time (back when forword is true, ahead otherwise) while
            // it stays in bounds and the row matches the row at now, then steps back onto the last
            // match. For example, typeids [A, A, B] with now 0 give 0 backward and 1 forward.
            do
            {
                index = forword ? index - 1 : index + 1;
                if (!CheckDetailListBoundary(detailList, index))
                    break;
                if (!CheckDetailObject(detailList[now] as IHashObject,
                                                detailList[index] as IHashObject))
                    break;
            }
            while (true);
            index = forword ? index + 1 : index - 1;
            // Returns true whenever the start is in range, even when the run is only the row at
            // now, as it always is for a total row.
            return true;
        }

        private static bool CheckDetailListBoundary(IList detailList, int index)
        {
            // A null list, and any index outside 0..Count-1, count as out of bounds.
            if (detailList == null)
                return false;
            if (index < 0)
                return false;
            if (index >= detailList.Count)
                return false;
            return true;
        }
        //非毛料返回false
        private static bool CheckDetailObject(IHashObject detailA,
                                       IHashObject detailB)
        {
            //小计不折叠
            if (detailA.GetValue<string>("usercode") == "合计")
                return false;
            // A total row on either side never matches, so each total row forms a run of its own.
            if (detailB.GetValue<string>("usercode") == "合计")
                return false;
            string key = "typeid";
            // Any other row lacking a typeid, or with a null one, aborts with
            // InvalidProgramException; otherwise two rows match when string.Compare finds their
            // typeid strings equal.
            if (!detailA.ContainsKey(key) || detailA[key] == null ||
                !detailB.ContainsKey(key) || detailB[key] == null)
            {
                throw new System.InvalidProgramException("typeid不存在或为null!");
            }
            //非毛料不折叠(主毛料分开显示)
            if (string.Compare(detailA.GetValue<string>(key),
                               detailB.GetValue<string>(key)) != 0)
                return false;
            return true;
        }

        private IHashObject GetNextDetail(string key, string value, IList detailList, ref int nextIndex)
        {
            // At the end of the list an empty HashObject is returned. Total rows are skipped by
            // recursion, and nextIndex is left on the row returned.
            if (nextIndex == detailList.Count)
            {
                return new HashObject();
            }
            IHashObject detail = detailList[nextIndex] as IHashObject;
            if (detail.GetValue<string>("usercode") == "合计")
            {
                nextIndex = nextIndex + 1;
                return GetNextDetail(key, value, detailList, ref nextIndex);
            }
            return detail;
        }

        //拷贝一份卡片
        private IHashObject CopyRow(IHashObject oldRow)
        {
            IHashObject newRow = new HashObject();
            foreach (string key in oldRow.Keys)
            {
                // Values are blanked to empty strings, not copied, so the new row takes only the
                // old row's shape.
                newRow[key] = "";
            }
            return newRow;
        }

        //获得该类别的所有尺码
        private static IList GetSizeNameList(IList sizeList)
        {
            // Null or empty input gives an empty list. Otherwise the list must really be an
            // object[], since the cast fails for any other IList, and each element must be a hash
            // object with sizename.
            if (sizeList == null || sizeList.Count == 0)
                return new ArrayList();
            IList nameList = new ArrayList();
            foreach (IHashObject ho in (object[])sizeList)
            {
                nameList.Add(ho.GetValue<string>("sizename"));
            }
            return nameList;
        }

        //设置尺码
        private static void SetSizeName(IHashObject newRow, IList sizeNameList)
        {
            // Writes size_0 onward, one key per name, over whatever those keys held before.
            for (int index = 0; index < sizeNameList.Count; index++)
            {
                string SizeKey = string.Format("size_{0}", index);
                newRow[SizeKey] = sizeNameList[index].ToString();
            }
        }

        //添加备注列的列头
        private IHashObject GetExpandDesignObject(IHashObject ho, int pre)
        {
            IHashObject newObject = new HashObject();
            int index = 1;
            foreach (string key in ho.Keys)
            {
                // A pre of 0 gives captions 尺码1, 尺码2, ...; any other pre gives 尺码{pre}_1 and so
                // on, numbered in ho's key order.
                if (pre == 0)
                {
                    newObject[key] = string.Format("尺码{0}", index);
                }
                else
                {
                    newObject[key] = string.Format("尺码{0}_{1}", pre, index);
                }
                index++;
            }
            return newObject;
        }

        #region 返回特殊格式的备注字符

        /// <summary>
        /// 这个实现属于临时实现，当明细行比较多的时候存在效率问题
        /// </summary>
        private IHashObject _GetExpandHashObject(string expandField, IList<string> list,bool showAllSizes)
        {
            HashObject ho = new HashObject();
            for (int i1 = 0; i1 < list.Count; i1++)
            {
                // Trailing carriage returns and line feeds are trimmed from the header text. The
                // key is the expand field plus the position, e.g. size_2 for field size and
                // position 2.
                string value = list[i1].TrimEnd(Environment.NewLine.ToCharArray());
                string key = string.Format("{0}_{1}", expandField, i1);
                //过滤空的头和列(ex:面料)
                if (!showAllSizes && emptySizeList.Contains(key))
                    continue;
                ho[key] = value;
            }
            return ho;
        }

        private void _SetExpandString(IList<string> list, HashSet<string> hs, IDictionary<string, IList<string>> ptypeSizeList)
        {
            if (ptypeSizeList == null)
                return;
            foreach (var de in ptypeSizeList)
            {
                // A size list already merged, or a prefix of one, is skipped; any other list is
                // merged into list as an extra line in each cell.
                if (!_CheckSizeList(hs, de.Value))
                {
                    _MergeSizeList(list, de.Value);
                }
            }
        }

        private void GetDetailSizeList(IList sizeList, IHashObject detail)
        {
            foreach (string name in detail.Keys)
            {
                // Only keys starting with size_ count, each once across all rows, in first-seen
                // order.
                if (name.StartsWith("size_"))
                {
                    if (!sizeList.Contains(name))
                        sizeList.Add(name);
                }
            }
        }

        private void _SetExpandString(IList<string> list, IHashObjectList detailList)
        {
            IList sizeList = new ArrayList();
            foreach (IHashObject detail in detailList)
            {
                string usercode = detail.GetValue<string>("usercode");
                if (usercode.Equals("合计"))
                    continue;
                this.GetDetailSizeList(sizeList, detail);
            }
            // Only the number of distinct size keys is used: one empty header string is appended
            // per key.
            _SetExpandString(list, sizeList.Count);
        }

        private void _SetExpandString(IList<string> list, int sizeListCount)
        {
            for (int i2 = 0; i2 < sizeListCount; i2++)
            {
                list.Add("");
            }
        }


        private static void _MergeSizeList(IList<string> targetList, IList<string> sourceList)
        {
            int oldCount = targetList.Count;
            // Padding first makes the target at least as long as the source. Each padding cell
            // holds as many line breaks as the first cell, so the lines that follow stay aligned
            // across cells.
            int nLen = sourceList.Count - targetList.Count;
            for (int index = 0; index < nLen; index++)
            {
                string empty = _GetDefaultSizeString(targetList);
                targetList.Add(empty);
            }

            // For example, target [S, M] and source [36, 38, 40] give [S/36, M/38, /40], where /
            // is a line break; a later source [X] then gives [S/36/X, M/38/full-width space,
            // /40/full-width space].
            for (int index = 0; index < targetList.Count; index++)
            {
                string value = string.Empty;
                // A non-empty cell, or a cell added here after earlier lists, gets a line break
                // before the next list's name, so each
                // product's size list becomes one more line in every header cell. Cells past the
                // end of the source get a full-width space, which keeps the line present for
                // alignment.
                if (!string.IsNullOrEmpty(targetList[index]) || (index >= oldCount && oldCount > 0))
                {
                    value = Environment.NewLine;
                }
                if (index < sourceList.Count)
                {
                    value += sourceList[index];
                }
                else
                {
                    value += "\u3000";
                }
                targetList[index] += value;
            }
        }

        private static string _GetDefaultSizeString(IList<string> list)
        {
            string value = string.Empty;
            if (list.Count > 0)
            {
                string ss = list[0];
                if (!string.IsNullOrEmpty(ss))
                {
                    // Counts the non-overlapping NewLine occurrences in the first cell, so S/36
                    // yields one line break; an empty list or an empty first cell yields an empty
                    // string.
                    int r = 0;
                    while ((r = ss.IndexOf(Environment.NewLine, r)) > -1)
                    {
                        value += Environment.NewLine;
                        r += Environment.NewLine.Length;
                    }
                }
            }
            return value;
        }

        private bool _CheckSizeList(HashSet<string> hs, IList<string> list)
        {
            // Returns true when the whole list's fingerprint is already known; otherwise it
            // records the fingerprint and returns false.
            string ss = _GetHashString(list, list.Count);
            if (!hs.Contains(ss))
            {
                _AppandHashString(hs, list);
                return false;
            }
            return true;
        }

        private void _AppandHashString(HashSet<string> hs, IList<string> list)
        {
            int len = list.Count;
            string ss = _GetHashString(list, len);
            // Adds the fingerprint of the list and of each shorter prefix, down to the empty
            // string, and stops at the first one already present. For example, after [S, M, L], a
            // later [S, M] counts as seen, while [S, M, L, XL] is new.
            while (!hs.Contains(ss))
            {
                hs.Add(ss);
                len--;
                ss = _GetHashString(list, len);
            }
        }

        private string _GetHashString(IList<string> list, int len)
        {
            string value = string.Empty;
            for (int index = 0; index < list.Count && index < len; index++)
            {
                // Each of the first len items is followed by the separator [*#@], so [S, M] with
                // len 1 gives S[*#@]; a len of 0 or less gives the empty string.
                value += list[index] + "[*#@]";
            }
            return value;
        }

        #endregion
    }
}
