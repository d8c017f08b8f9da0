/*
 * Copies one clerk's permission settings onto a list of other clerks inside one database
 * transaction. For each target it copies the lim and UserRank columns and replaces the target's
 * LoginManageInfo and loginUserCol rows with the source's. When requested, it also copies the
 * management-range columns and tables and the OA_Right rows. All statements run through the
 * DbHelper passed to the constructor, and any failure rolls back the work done for every target.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
    public class CopyRightHelper
    {
        /// <summary>
        /// Every statement in Copy uses this helper, so all of them run inside the transaction that
        /// Copy begins.
        /// </summary>
        private DbHelper objDbHelper;

        public CopyRightHelper(DbHelper obj)
        {
            objDbHelper = obj;
        }

        /// <summary>
        /// 复制权限
        /// </summary>
        /// <param name="srcID">要复制的权限的店员Id</param>
        /// <param name="idListString">目标权限店员Id列表</param>
        public void Copy(string srcID, string idListString, bool copyRange, bool copyOA)
        {
            // Target IDs arrive as one ';'-separated string; for example, "E1;E2" gives two
            // targets.
            string[] strList = idListString.Split(';');
            // A single transaction covers every target, so a failure on the last target also
            // undoes the copies already made to earlier ones.
            objDbHelper.BeginTransaction();
            try
            {

                /*************************功能权限复制*************************/
                for (int i = 0; i < strList.Length; i++)
                {
                    // Copying a clerk onto itself changes nothing, so the source's own ID is skipped.
                    if (strList[i] == srcID)
                        continue;

                    //功能权限LIM复制
                    objDbHelper.AddParameter("@srcID", srcID);
                    objDbHelper.AddParameter("@descID", strList[i]);
                    // Self-join: l is the source row and the outer loginuser is the target. If no
                    // row has the source ID, nothing is updated and the target keeps its own lim
                    // and UserRank.
                    objDbHelper.ExecuteNonQuerySQL(@"update loginuser set lim = l.lim, UserRank = l.UserRank from loginuser join loginuser l on (l.etypeid = @srcID) where loginuser.etypeid = @descID");

                    //功能权限到LoginManageInfo去拷贝
                    objDbHelper.AddParameter("@etypeid", strList[i]);
                    // Delete-then-insert replaces the target's rows rather than merging with them.
                    // If the source has no rows, the target ends up with none.
                    objDbHelper.ExecuteNonQuerySQL("DELETE FROM LoginManageInfo WHERE ETypeID = @etypeid");

                    objDbHelper.AddParameter("@srcID", srcID);
                    objDbHelper.AddParameter("@descID", strList[i]);
                    // The source's rows are inserted with the target's ID written into ETypeID in
                    // place of the source's ID.
                    objDbHelper.ExecuteNonQuerySQL("INSERT INTO LoginManageInfo(ETypeID, ManageType, ManageType1, ManageType2, ManageType3, ManageType4, ManageType5, ManageValue) SELECT @descID AS ETypeID, a.ManageType, a.ManageType1, a.ManageType2, a.ManageType3, a.ManageType4, a.ManageType5, a.ManageValue FROM LoginManageInfo a WHERE a.ETypeID = @srcID");

                    //录入单列默认值进行复制
                    objDbHelper.AddParameter("@etypeid", strList[i]);
                    objDbHelper.ExecuteNonQuerySQL("delete from loginUserCol where etypeID = @etypeid");

                    objDbHelper.AddParameter("@srcID", srcID);
                    objDbHelper.AddParameter("@descID", strList[i]);
                    // Only etypeid, billtype, coldatafield and display are copied into the new
                    // rows.
                    objDbHelper.ExecuteNonQuerySQL("insert into loginUserCol (etypeid, billtype, coldatafield, display) select @descID as ETypeID, a.billtype, a.coldatafield, a.display FROM loginUserCol a WHERE a.ETypeID = @srcID");

                    // When copyRange is off, the target keeps its own Manger* columns, *_L tables
                    // and UserGroupManage rows.
                    if (copyRange)
                    {
                        objDbHelper.AddParameter("@srcID", srcID);
                        objDbHelper.AddParameter("@descID", strList[i]);
                        // Copies eleven Manger* columns from the source row, using the same
                        // self-join as the lim copy.
                        objDbHelper.ExecuteNonQuerySQL("update loginuser set MangerBTypeID = l.MangerBTypeID,MangerPTypeID = l.MangerPTypeID, MangerBTypeID2 = l.MangerBTypeID2,  MangerETypeID = l.MangerETypeID, MangerKTypeID = l.MangerKTypeID, MangerATypeID = l.MangerATypeID, MangerExpense = l.MangerExpense,  MangerIncome = l.MangerIncome, MangerCpaital = l.MangerCpaital, MangerDTypeID = l.MangerDTypeID,MangerSTypeID = l.MangerSTypeID from loginuser join loginuser l on (l.etypeid= @srcID) where loginuser.etypeid = @descID");

                        /*************************管理范围复制*************************/
                        //业务员的往来单位管理范围
                        objDbHelper.AddParameter("@descID", strList[i]);
                        // Each *_L table below is replaced by delete-then-insert, copying TypeID
                        // and Flag under the target's ID.
                        objDbHelper.ExecuteNonQuerySQL("DELETE FROM PType_L WHERE ETypeID=@descID");

                        objDbHelper.AddParameter("@srcID", srcID);
                        objDbHelper.AddParameter("@descID", strList[i]);
                        objDbHelper.ExecuteNonQuerySQL("INSERT INTO PType_L(ETypeID,TypeID,Flag) SELECT @descID,TypeID,Flag FROM PType_L WHERE ETypeID=@srcID");

                        //业务员的往来经手人管理范围
                        objDbHelper.AddParameter("@descID", strList[i]);
                        objDbHelper.ExecuteNonQuerySQL("DELETE FROM EType_L WHERE ETypeID=@descID");

                        objDbHelper.AddParameter("@srcID", srcID);
                        objDbHelper.AddParameter("@descID", strList[i]);
                        objDbHelper.ExecuteNonQuerySQL("INSERT INTO EType_L(ETypeID,TypeID,Flag) SELECT @descID,TypeID,Flag FROM EType_L WHERE ETypeID=@srcID");

                        //业务员的往来部门管理范围
                        objDbHelper.AddParameter("@descID", strList[i]);
                        objDbHelper.ExecuteNonQuerySQL("DELETE FROM BType_L WHERE ETypeID=@descID");

                        objDbHelper.AddParameter("@srcID", srcID);
                        objDbHelper.AddParameter("@descID", strList[i]);
                        objDbHelper.ExecuteNonQuerySQL("INSERT INTO BType_L(ETypeID,TypeID,Flag) SELECT @descID,TypeID,Flag FROM BType_L WHERE ETypeID=@srcID");

                        //往来仓库管理范围
                        objDbHelper.AddParameter("@descID", strList[i]);
                        objDbHelper.ExecuteNonQuerySQL("DELETE FROM KType_L WHERE ETypeID=@descID");

                        objDbHelper.AddParameter("@srcID", srcID);
                        objDbHelper.AddParameter("@descID", strList[i]);
                        objDbHelper.ExecuteNonQuerySQL("INSERT INTO KType_L(ETypeID,TypeID,Flag) SELECT @descID,TypeID,Flag FROM KType_L WHERE ETypeID=@srcID");

                        //往来财务帐户范围
                        objDbHelper.AddParameter("@descID", strList[i]);
                        objDbHelper.ExecuteNonQuerySQL("DELETE FROM AType_L WHERE ETypeID=@descID");

                        objDbHelper.AddParameter("@srcID", srcID);
                        objDbHelper.AddParameter("@descID", strList[i]);
                        // AType_L also carries a Type column, which is copied along with TypeID
                        // and Flag.
                        objDbHelper.ExecuteNonQuerySQL("INSERT INTO AType_L(ETypeID,TypeID,Flag,Type) SELECT @descID,TypeID,Flag,Type FROM AType_L WHERE ETypeID=@srcID");

                        //往来费用科目范围
                        objDbHelper.AddParameter("@descID", strList[i]);
                        objDbHelper.ExecuteNonQuerySQL("DELETE FROM DType_L WHERE ETypeID=@descID");

                        objDbHelper.AddParameter("@srcID", srcID);
                        objDbHelper.AddParameter("@descID", strList[i]);
                        objDbHelper.ExecuteNonQuerySQL("INSERT INTO DType_L(ETypeID,TypeID,Flag ) SELECT @descID,TypeID,Flag FROM DType_L WHERE ETypeID=@srcID");

                        //往来合同协议范围
                        objDbHelper.AddParameter("@descID", strList[i]);
                        objDbHelper.ExecuteNonQuerySQL("DELETE FROM SType_L WHERE ETypeID=@descID");

                        objDbHelper.AddParameter("@srcID", srcID);
                        objDbHelper.AddParameter("@descID", strList[i]);
                        objDbHelper.ExecuteNonQuerySQL("INSERT INTO SType_L(ETypeID,TypeID,Flag) SELECT @descID,TypeID,Flag FROM SType_L WHERE ETypeID=@srcID");

                        objDbHelper.AddParameter("@descID", strList[i]);
                        // UserGroupManage UgId rows are replaced in the same way.
                        objDbHelper.ExecuteNonQuerySQL("DELETE FROM UserGroupManage WHERE ETypeID=@descID");

                        objDbHelper.AddParameter("@srcID", srcID);
                        objDbHelper.AddParameter("@descID", strList[i]);
                        objDbHelper.ExecuteNonQuerySQL("INSERT INTO UserGroupManage(ETypeID,UgId) SELECT @descID,UgId FROM UserGroupManage WHERE ETypeID=@srcID");
                    }

                    // With copyOA, the target's OA_Right rows are replaced by the source's;
                    // otherwise, certain lim characters are cleared instead.
                    if (copyOA)
                    {
                        objDbHelper.AddParameter("@srcID", srcID);
                        objDbHelper.AddParameter("@descID", strList[i]);
                        // The INSERT lists no target columns, so the five selected values must
                        // match OA_Right's column order. ModifyDate and ETypeId_ModifierTypeId are
                        // carried over from the source rows unchanged.
                        objDbHelper.ExecuteNonQuerySQL(@"DELETE FROM OA_Right WHERE ETypeId_EmployeeTypeId = @descID;
                                                                INSERT INTO OA_Right SELECT @descID, CatalogID, RightString, ModifyDate, ETypeId_ModifierTypeId FROM OA_Right WHERE ETypeId_EmployeeTypeId = @srcID;");
                    }
                    else
                    {
                        objDbHelper.AddParameter("@srcID", srcID);
                        objDbHelper.AddParameter("@descID", strList[i]);
                        // Runs after the lim copy above, so it overwrites characters just taken
                        // from the source. SUBSTRING is 1-based, so positions 2055 to 2057 become
                        // '000', positions 109 and 118 become '0', and the rest of lim is kept.
                        // Without copyOA, the target never receives the source's values at those
                        // positions.
                        objDbHelper.ExecuteNonQuerySQL(@"UPDATE LoginUser SET lim = SUBSTRING(lim,1,2054) + '000'+SUBSTRING(lim,2058,len(lim)) WHERE etypeid = @descID;
                                                                UPDATE LoginUser SET lim = SUBSTRING(lim,1,108) + '0'+SUBSTRING(lim,110,len(lim)) WHERE etypeid = @descID;
                                                                UPDATE LoginUser SET lim = SUBSTRING(lim,1,117) + '0'+SUBSTRING(lim,119,len(lim)) WHERE etypeid = @descID;");
                    }
                }

                // Committed only after every target has been processed.
                objDbHelper.CommitTransaction();
            }
            catch (Exception)
            {
                objDbHelper.RollbackTransaction();
                // Callers receive only this message; the original exception is not attached as an
                // InnerException.
                throw new Exception("权限复制失败");
            }
        }
    }
}
