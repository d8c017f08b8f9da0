/*
 * Displays an accounting voucher as a five-slot window of entry rows (summary, account name,
 * debit, credit), with debit and credit totals and header labels for date, department, person,
 * custom and build user. Rows and header values come either from the server context in Initialize
 * or from the DataSource setter. Both paths compute the scroll step, fill the slots from row 0,
 * sum the totals over every row and fill the header. The scroll bar and the mouse wheel turn a
 * scroll position into a first row index and redraw the five slots.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;  
using System;
using System.Text;
using CarpaServer.Common.Proxy;
using Label = System.Windows.Controls.Label;
namespace CarpaClient.Controls
{
    [WebServiceProxyType(typeof(ViewAcountServiceExProxy))]
    public partial class AccountCredence : Form
    {
        /// <summary>
        /// Casts the base form's service to the proxy type named in the WebServiceProxyType
        /// attribute.
        /// </summary>
        public ViewAcountServiceExProxy Service { get { return (ViewAcountServiceExProxy)base.Service; } }

        #region DataField
        /// <summary>
        /// Key names used to read the entry rows and the header hash object; Initialize also copies
        /// server fields into the header under these keys.
        /// </summary>
        struct DataField
        {
            public static readonly string Digest = "digest";
            public static readonly string Subject = "afullname";
            public static readonly string DebitSum = "jtotal";
            public static readonly string LenderSum = "dtotal";
            public static readonly string SubjectList = "list";

            public static readonly string BuildDate = "date";
            public static readonly string AccountantGeneral = "general";
            public static readonly string TellerUser = "teller";
            public static readonly string BuildUser = "builduser";
            public static readonly string AuditingUser = "auditing";
            public static readonly string TallyUser = "tally";

            public static readonly string TallyNo = "tallyno";
            public static readonly string BillNo = "billno";
            public static readonly string Qty = "qty";
            public static readonly string BillDate = "billdate";
            public static readonly string Price = "price";
            public static readonly string Project = "project";
            public static readonly string Department = "department";
            public static readonly string Person = "person";
            public static readonly string Custom = "custom";
        }
        #endregion

        /// <summary>
        /// Header values (date, department, person, custom, build user, digest) read by
        /// SetOtherInfoValue.
        /// </summary>
        private IHashObject _dataSource = null;
        /// <summary>
        /// Entry rows, each an IHashObject holding the digest, afullname, jtotal and dtotal keys.
        /// </summary>
        private IList _list = null;

        /// <summary>
        /// These four lists hold the five display slots in screen order, so slot j of each list
        /// belongs to the same visible row; ShowData relies on every list having exactly five
        /// entries.
        /// </summary>
        List<Label> _digestList = null;
        List<Label> _subjectList = null;
        List<TextBlock> _debitList = null;
        List<TextBlock> _lenderList = null;

        /// <summary>
        /// Share of the scroll range given to one row, 1 / row count; with 20 rows it is 0.05, so a
        /// scroll value of 0.5 maps to row 10.
        /// </summary>
        private double valueSize = 0d;

        public AccountCredence()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the slot lists pick up the generated
            // label and text block fields.
            InitControlsList();
        }
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            _list = ServerContext["atypeDetails"] as IList;
            _dataSource = new HashObject();
            IList indexlist = ServerContext["atypeIndex"] as IList;
            // Only the first entry of atypeIndex supplies header data; with an empty list the
            // header stays empty.
            if (indexlist.Count > 0)
            {
                _dataSource[DataField.BuildDate] = ((IHashObject)indexlist[0])["billdata"];
                _dataSource[DataField.Department] = ((IHashObject)indexlist[0])["dfullname"];
                _dataSource[DataField.Custom] = ((IHashObject)indexlist[0])["bfullname"];
                _dataSource[DataField.Digest] = ((IHashObject)indexlist[0])["comment"];
                _dataSource[DataField.Person] = ((IHashObject)indexlist[0])["efullname"];
                _dataSource[DataField.BuildUser] = ((IHashObject)indexlist[0])["cfullname"];
            }
            InitDataDisplay();
        }

        /// <summary>
        /// ClearBillText blanks the header labels before ShowOtherInfo fills them again from
        /// _dataSource.
        /// </summary>
        private void InitDataDisplay()
        {
            valueSize = (double)1 / _list.Count;
            ClearText();
            ShowData(0);
            ShowTotal();
            ClearBillText();
            ShowOtherInfo();
        }
        #endregion

        public IHashObject DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                _dataSource = value;
                // A null or empty source is rejected with an exception ("the data source cannot be
                // empty").
                if (_dataSource == null || _dataSource.Count == 0) throw new Exception("数据源不能为空！");
                // Here the rows come from the list key of the supplied hash object rather than
                // from the server context.
                _list = _dataSource[DataField.SubjectList] as IHashObjectList;
                valueSize = (double)1 / _list.Count;
                ClearText();
                ShowData(0);
                ShowTotal();
                ShowOtherInfo();
            }
        }
        private void InitControlsList()
        {
            _digestList = new List<Label>();
            _digestList.Add(lblDigest1); 
            _digestList.Add(lblDigest2);
            _digestList.Add(lblDigest3);
            _digestList.Add(lblDigest4);
            _digestList.Add(lblDigest5);

            _subjectList = new List<Label>();
            _subjectList.Add(lblSubject1);
            _subjectList.Add(lblSubject2);
            _subjectList.Add(lblSubject3);
            _subjectList.Add(lblSubject4);
            _subjectList.Add(lblSubject5);

            _debitList = new List<TextBlock>();
            _debitList.Add(txtDebit1);
            _debitList.Add(txtDebit2);
            _debitList.Add(txtDebit3);
            _debitList.Add(txtDebit4);
            _debitList.Add(txtDebit5);

            _lenderList = new List<TextBlock>();
            _lenderList.Add(txtLender1);
            _lenderList.Add(txtLender2);
            _lenderList.Add(txtLender3);
            _lenderList.Add(txtLender4);
            _lenderList.Add(txtLender5);
        }
        private void scrollBar1_Scroll(object sender, System.Windows.Controls.Primitives.ScrollEventArgs e)
        {
            // Dividing by the per-row share multiplies the scroll value by the row count; the cast
            // truncates toward zero.
            int begin = (int)(e.NewValue / valueSize);
            ShowData(begin);
        }

        /// <summary>
        /// Fills up to five slots starting at beginIndex. With 7 rows and beginIndex 5, endIndex is
        /// capped at 7 and rows 5 and 6 fill slots 0 and 1; with beginIndex 9 the start becomes 6
        /// and only row 6 is shown.
        /// </summary>
        private void ShowData(int beginIndex)
        {
            // Blanking every slot first keeps rows from an earlier position from staying visible
            // in slots that this pass leaves unfilled.
            ClearText();
            if (_list.Count == 0) return;
            int endIndex = beginIndex + 5;
            if (endIndex >= _list.Count) endIndex = _list.Count;
            if (beginIndex >= _list.Count) beginIndex = _list.Count - 1;
            for (int i = beginIndex, j = 0; i < endIndex; i++, j++)
            {
                IHashObject data = _list[i] as IHashObject;
                _digestList[j].Content = data.GetValue<string>(DataField.Digest);
                string temp = data.GetValue<string>(DataField.Subject);
                temp = Converttemp(temp);
                _subjectList[j].Content = temp;
                _debitList[j].Text = BuildMoneyFormatString(data.GetValue<string>(DataField.DebitSum));
                _lenderList[j].Text = BuildMoneyFormatString(data.GetValue<string>(DataField.LenderSum));
            }
        }


        /// <summary>
        /// Breaks the account name into pieces of 20 characters, each followed by a line break,
        /// with any shorter remainder appended without one; a 45-character name becomes 20 + break,
        /// 20 + break, 5.
        /// </summary>
        private string Converttemp(string temp)
        {
            string newName = string.Empty;
            StringBuilder sb = new StringBuilder();
            int time = 0;
            for (int i = 0, j = 0; i < temp.Length; i++)
            {
                time = 0;
                newName += temp[i];
                if (newName.Length >= 20)//sl环境下特殊处理
                {
                    newName = newName + System.Environment.NewLine;
                    sb.Append(newName);
                    newName = string.Empty;
                    time = 1;
                }
            }
            if (newName.Length > 0)
            {
                sb.Append(newName);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Totals cover every row in _list, not only the five visible ones, so scrolling never
        /// changes them.
        /// </summary>
        private void ShowTotal()
        {
            double debit = 0;
            double lender = 0;
            foreach (IHashObject data in _list)
            {
                debit += data.GetValue<double>(DataField.DebitSum);
                lender += data.GetValue<double>(DataField.LenderSum);
            }
            txtDebitTotal.Text = BuildMoneyFormatString(debit.ToString());
            txtLenderTotal.Text = BuildMoneyFormatString(lender.ToString());
        }

        /// <summary>
        /// Turns an amount into its value in hundredths, rounded to a whole number, with its
        /// characters separated by single spaces: "12.34" becomes 1234 and then "1 2 3 4". A null
        /// or empty input, or an amount that rounds to zero, gives an empty string.
        /// </summary>
        private string BuildMoneyFormatString(string source)
        {
            if (string.IsNullOrEmpty(source)) return "";
            source = (Convert.ToDouble(source) * 100).ToString("0");
           
            if (source == "0") return string.Empty;

            StringBuilder money = new StringBuilder(30);//存入的值
            char[] sl = source.ToCharArray();
            for (int i = 0; i < sl.Length; i++)
            {
                money.Append(sl[i]);
                money.Append(" ");
            }
            // Drops the space appended after the last character.
            money.Remove(money.Length - 1, 1);
            return money.ToString().Split(new char[] { '.' }, System.StringSplitOptions.RemoveEmptyEntries)[0].TrimEnd();
        }

        private void ClearText()
        {
            _digestList.ForEach(m => m.Content = "");
            _subjectList.ForEach(m => m.Content = "");
            _debitList.ForEach(m => m.Text = "");
            _lenderList.ForEach(m => m.Text = "");
        }

        private void ShowOtherInfo()
        {
            SetOtherInfoValue(_dataSource);
        }

        /// <summary>
        /// Missing keys fall back to an empty string, so passing an empty HashObject clears every
        /// header label.
        /// </summary>
        private void SetOtherInfoValue(IHashObject source)
        {
            lblBuildDate.Content = string.Empty;
            // A non-empty date is parsed with DateTime.Parse and shown as year, month and day with
            // Chinese unit characters; text that cannot be parsed throws.
            string date = source.GetValue<string>(DataField.BuildDate, string.Empty);
            if (!string.IsNullOrEmpty(date))
                lblBuildDate.Content = System.DateTime.Parse(date).ToString("yyyy年MM月dd日");
            lblDepartment.Content = source.GetValue<string>(DataField.Department, string.Empty);
            lblPerson.Content = source.GetValue<string>(DataField.Person, string.Empty);
            lblCustom.Content = source.GetValue<string>(DataField.Custom, string.Empty);
            lblBuildUser.Content = source.GetValue<string>(DataField.BuildUser, string.Empty);
        }

        private void ClearBillText()
        {
            SetOtherInfoValue(new HashObject());
        }

        private void canvas1_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A positive Delta (wheel away from the user) lowers the value and moves toward
            // earlier rows; one standard notch of 120 changes it by 0.12.
            scrollBar1.Value += (e.Delta / 1000d * -1);
            int begin = (int)(scrollBar1.Value / valueSize);
            ShowData(begin);
        }
    }
}
