using System.Collections.Generic;
using Galbenia.Web.Script;

namespace CarpaServer.ImportService
{
    /// <summary>
    /// Base class for one import: the connection, operator and settings it runs with, the rows
    /// (SorDataList) and the actions (Processors) each row goes through. DoImport returns one
    /// ResultData per row that an action refuses; subclasses go on to save the rows.
    /// </summary>
    public abstract class IImportEntity
    {
        protected ConnectData ConnectionData { get; set; }
        protected string UserID { get; set; }
        protected IHashObject ConfigInfo { get; set; }
        protected List<ProcessActionBase> Processors { get; set; }
        public IHashObjectList SorDataList { get; set; }

        public virtual List<ResultData> DoImport()
        {
            List<ResultData> result = new List<ResultData>();
            for (int i = 0; i < SorDataList.Count; i++)
            {
                foreach (ProcessActionBase processor in Processors)
                {
                    processor.SorData = SorDataList[i];
                    string message = processor.Process();
                    if (!string.IsNullOrEmpty(message))
                    {
                        result.Add(new ResultData(i + 1, -2, message));
                        break;
                    }
                }
            }
            return result;
        }
    }
}
