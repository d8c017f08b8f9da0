/*
 * Plain data holder. Six string properties each read and write their own private field directly,
 * with no validation, conversion or defaults, so every property reads null until it is assigned.
 */
namespace CarpaServer.Test
{
    public class DiyClass
    {
        private string _Deleted;
        private string _etypeid;
        private string _EventDate;
        private string _EventId;
        private string _Id;
        private string _Ip;

        /// <summary>
        /// Deleted is plain text rather than a bool, so any string can be stored.
        /// </summary>
        public string Deleted
        {
            get
            {
                return this._Deleted;
            }
            set
            {
                this._Deleted = value;
            }
        }

        /// <summary>
        /// The backing field is _etypeid, so its casing differs from the other fields.
        /// </summary>
        public string Etypeid
        {
            get
            {
                return this._etypeid;
            }
            set
            {
                this._etypeid = value;
            }
        }

        /// <summary>
        /// EventDate is a string, so no date parsing or format check happens here; it is kept
        /// exactly as assigned.
        /// </summary>
        public string EventDate
        {
            get
            {
                return this._EventDate;
            }
            set
            {
                this._EventDate = value;
            }
        }

        public string EventId
        {
            get
            {
                return this._EventId;
            }
            set
            {
                this._EventId = value;
            }
        }

        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
            }
        }

        public string Ip
        {
            get
            {
                return this._Ip;
            }
            set
            {
                this._Ip = value;
            }
        }
    }
}
