/*
 * Gives the client cache the _id and name of every non-deleted data type in the self-data type
 * table. It returns null when XiWa3 is off, when the table does not exist, or when an error
 * occurs, which is logged as a warning.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Logging;

namespace Galbenia.XiWa.Script.Internal
{
	public class SelfDataTypeClientCacheProvider: IClientCacheProvider
	{
		public object GetData()
		{
			if (!XWSettings.UseXiWa3)
				return null; 
 
			try
			{
				using (DbHelper dataBase = SelfDataAppUtils.CreateDbHelper())
                {
                    if (!dataBase.TableExists(SelfDataAppUtils.XWSelfDataTypeTable))
                        return null; 

                    return dataBase.Select(string.Format( 
                        "select _id,name from {0} where deleted=0", 
                        SelfDataAppUtils.XWSelfDataTypeTable)); 						
				}
			}
			catch (Exception ex)
			{
				Log.Warn(ex.Message);
			}

			return null;
		}
	}
}
