/*
 * Supports a login-only page for assigning goods to a DIY type. Initialize puts a paged goods list
 * into the context, along with a two-level "parent->child" name for the DiyType given by the
 * DIYtypeid page parameter. SaveApointGoods passes that type id and a product id list to a stored
 * procedure.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Test.DIYsys
{
	[ NeedLogin ]
	public class DiySysBgApointedGoodsService : PageService
	{
		public override void Initialize ( )
		{
			base.Initialize ( );
			Context[ "Goodslist" ] = new GoodslistDateSource( PageParams );
			Context[ "lname" ] = getLname( PageParams );
		}

		private static string SqlQuote ( string value )
		{
			return value == null ? null : value.Replace( "'", "''" );
		}

		/// <summary>
		/// Reads PageParams directly rather than its data argument. It finds the type's fullname
		/// and parid, then the parent's fullname. For example, parent "Cases" and child "Steel"
		/// give "Cases-&gt;Steel". An unknown type id gives an empty string.
		/// </summary>
		private string getLname ( IHashObject data )
		{
			String sql = String.Format( "SELECT fullname,parid FROM DiyType WHERE typeId='{0}'", SqlQuote( PageParams.GetValue<string>( "DIYtypeid" ) ) );

			using ( DbHelper dbhelper = AppUtils.CreateDbHelper( ) )
			{
				IHashObjectList pList = dbhelper.Select( sql );
				if ( pList.Count == 0 )
					return "";
				IHashObject pHash = pList[ 0 ];
				sql = String.Format( "SELECT fullname FROM DiyType WHERE typeId='{0}'", SqlQuote( pHash.GetValue<string>( "parid" ) ) );
				pList = dbhelper.Select( sql );
				String Lname = String.Format( "{0}->{1}", pList[ 0 ][ "fullname" ].ToString ( ), pHash.GetValue<string>( "fullname" ) );

				return Lname;
			}
		}

		[ WebMethod ]
		public bool SaveApointGoods ( IHashObject hash )
		{
			using ( DbHelper dbHelper = AppUtils.CreateDbHelper( ) )
			{
				// Both values are passed as strings, with ptypeidlist as one string. A procedure
				// return value of -1 yields false, and any other value yields true.
				dbHelper.AddParameter( "@DIYApointtypeid", hash[ "DIYtypeid" ].ToString ( ) );
				dbHelper.AddParameter( "@Apointptypeid", hash[ "ptypeidlist" ].ToString ( ) );
				int obj = dbHelper.ExecuteReturnValueProcedure( "GP_DIY_InsertDiyTypePTypeID" );
				if ( obj == -1 )
					return false;
				return true;
			}
		}

		#region auxiliary
		[ Serializable ]
		public class GoodslistDateSource : XWDbPagerDataSource
		{
			public GoodslistDateSource ( IHashObject pageParams ) : base( UserInfo.ConnectionString )
			{
				queryParams = pageParams;
				queryParams[ "OperatorID" ] = UserInfo.UserID;
				// The "%" values replace any page filters for usercode, fullname and entrycode.
				// OperatorID is set to the current user.
				queryParams[ "usercode" ] = "%";
				queryParams[ "fullname" ] = "%";
				queryParams[ "entrycode" ] = "%";
			}
			protected override DataTable DoQuery ( DbHelper dbHelper )
			{
				return AppUtilsFunction.ExecuteProcedure( "WEB_DIY_QueryGoodsList", queryParams );
			}
		}
		#endregion
	}
}
