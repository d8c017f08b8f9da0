/*
 * Reads and updates operator login records through one DbHelper supplied to the constructor. It
 * looks up the AuditingFlowDetail, employee and loginuser tables, calls stored procedures to add
 * or remove logins and change passwords, and runs SQL updates that clear IP limits. Each method
 * adds its parameters to the helper and then runs a single query or procedure. AddOperator wraps
 * login creation and default login-time settings in one transaction. ModifyPassword may call
 * IsPasswordCorrect first.
 */
using System;
using System.Linq;
using Galbenia.Web.Script;
using CarpaServer.Service;

namespace CarpaServer.Service
{
    public class UserConfigHelper
    {
        /// <summary>
        /// Used by every method and also handed to the LogtinTimeSettingHelper created in
        /// AddOperator, so that work goes through the helper holding the open transaction.
        /// </summary>
        DbHelper dbHelper;

        public UserConfigHelper( DbHelper objDbHelper )
        {
            dbHelper = objDbHelper;
        }

        /// <summary>
        /// Returns true when any AuditingFlowDetail row has this ETypeID; the row's contents are
        /// never read.
        /// </summary>
        public bool IsAuditor( string etypeID )
        {
            dbHelper.AddParameter( "@etypeID" , etypeID );

            IHashObject item = dbHelper.SelectFirstRow( "SELECT * FROM AuditingFlowDetail WHERE ETypeID = @etypeID" );
            return item != null;
        }

        public string GetDepartmentID( string etypeID )
        {
            dbHelper.AddParameter( "@etypeid" , etypeID );

            IHashObject data = dbHelper.SelectFirstRow( "select dtypeid from employee where typeid = @etypeid" );
            // With no employee row the result is an empty string; the as cast also turns a null or
            // non-string dtypeid into an empty string.
            if ( data == null ) return string.Empty;

            return data[ "dtypeid" ] as string ?? string.Empty;
        }

        public string GetDepartmentName( string etypeID )
        {
            dbHelper.AddParameter( "@etypeid" , etypeID );

            IHashObject data = dbHelper.SelectFirstRow( "select department from employee where typeid = @etypeid" );
            if ( data == null ) return string.Empty;

            return data[ "department" ] as string ?? string.Empty;
        }

        /// <summary>
        /// 移除操作员
        /// </summary>
        public int RemoveOperator( string etypeID )
        {
            // Only user ID "00000" may remove operators; anyone else gets an exception before any
            // parameter is added.
            if ( AppUtils.UserInfo.UserID != "00000" ) throw new Exception( "只有管理员才能使用的权力" );
            dbHelper.AddParameter( "@szEtypeId" , etypeID );

            return dbHelper.ExecuteReturnValueProcedure( "Gp_RemoveLogin" );
        }

        public int AddOperator( string etypeID )
        {
            // The new login and its default login-time settings are committed together; if either
            // step throws, both are rolled back.
            dbHelper.BeginTransaction();
            try
            {
                dbHelper.AddParameter( "@szETypeID" , etypeID );
                int result = dbHelper.ExecuteReturnValueProcedure( "Gp_AddNewLogin" );

                LogtinTimeSettingHelper logTimeHelper = new LogtinTimeSettingHelper( dbHelper );
                logTimeHelper.AddDefaultSetting( etypeID );

                dbHelper.CommitTransaction();
                return result;

            }
            catch
            {

                dbHelper.RollbackTransaction();
                // Failure is reported as -2; on success the value returned by Gp_AddNewLogin is
                // passed through unchanged.
                return -2;
            }
        }

        /// <summary>
        /// 判断操作员是否已经存在
        /// </summary>
        /// <param name="etypeID">操作员ID</param>
        /// <returns>是否存在</returns>
        public bool Exists( string etypeID )
        {
            dbHelper.AddParameter( "@etypeID" , etypeID );
            // Only the presence of a row matters; the selected column is not read.
            return dbHelper.SelectFirstRow( "select etypeid from loginuser where etypeid = @etypeID" ) != null;
        }

        /// <summary>
        /// 判断密码是否正确
        /// </summary>
        public bool IsPasswordCorrect( string etypeID , string password )
        {
            dbHelper.AddParameter( "@etypeID" , etypeID );
            dbHelper.AddParameter( "@password" , password );

            IHashObject item = dbHelper.SelectFirstRow( "SELECT * FROM loginuser WHERE etypeid = @etypeID" );
            if ( item == null ) return false;

            // A DBNull password becomes an empty string, so it is compared against the double MD5
            // of the input rather than against an empty input.
            string p = item[ "password" ] is DBNull ? string.Empty : item[ "password" ].ToString();

            // 登录时密码已存为两次MD5（LoginHelper.Login），原密码按同样方式比较
            return p == AppSecurity.GetMD5( AppSecurity.GetMD5( password ) );
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        public bool ModifyPassword( string etypeID , string originalPassword , string newPassword )
        {
            // The old password is checked unless an admin is changing another operator's password;
            // the "00000" account always needs its old password, even from an admin.
            if ( !AppUtils.UserInfo.IsAdmin || etypeID == "00000" )
            {
                if ( !IsPasswordCorrect( etypeID , originalPassword ) ) throw new Exception( "旧密码错误！请重新输入。" );
            }

            dbHelper.AddParameter( "szETypeID" , etypeID );
            dbHelper.AddParameter( "Pass" , newPassword );

            int result = 0;
            dbHelper.ExecuteProcedureAndReturnValue( "Gp_UpdatePass" , ref result );

            // A return value of 0 from Gp_UpdatePass counts as success.
            return result == 0;
        }

        /// <summary>
        /// 清除所有操作员的登录IP限制
        /// </summary>
        public bool ClearIPAddress()
        {
            // Sets IpMax on every row to the text 'null', not SQL NULL; returns true if any row
            // changed.
            return dbHelper.ExecuteNonQuerySQL( "Update LoginUser SET IpAddr='', IpMax='null'" ) > 0;
        }

        /// <summary>
        /// 清除指定操作员的登录IP限制
        /// </summary>
        public bool ClearIPAddress( string eTypeID )
        {
            // Trimmed so padded IDs still match; a null ID throws here.
            eTypeID = eTypeID.Trim();
            dbHelper.AddParameter( "eType" , eTypeID );

            string strSql = "Update LoginUser SET IpAddr='', IpMax='null' WHERE ETypeID = @eType";

            return dbHelper.ExecuteNonQuerySQL( strSql ) > 0;
        }
    }
}
