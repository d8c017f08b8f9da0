/*
 * Provides a menu search box: the menu tree in FilterUtils.MenuSource is flattened once into a
 * list of leaf pages, each with a space-free name and a pinyin code. As the user types, the box's
 * own filtering is cancelled and Search matches the text against names and codes, sorts the hits
 * and fills the drop-down. Enter, arrow keys or a click pick an entry, which opens a menu page
 * through MenuFactory and logs the opening on the main service. The shared fields selectedEntity
 * and source record what Enter should do next, and focus, text and drop-down events reset them.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Common;

using System.Linq;
using System.Collections.Generic;
using CarpaServer.Proxy;
using Carpa.Collections;
using CarpaClient.CreateMenu;
using System.Windows.Input;
using Image = Galbenia.Windows.Controls.Image;
using ListBox = Galbenia.Windows.Controls.ListBox;

namespace CarpaClient.Controls
{
	public partial class FilterPages : UserControl
	{
        /// <summary>
        /// Placeholder text put in the box while it is empty and unfocused; text equal to it counts
        /// as empty for the delete icon and is never kept as a query.
        /// </summary>
        private const string tips = "功能搜索Ctrl+Shift+F";
        /// <summary>
        /// Delete icon, captured by delBtn_Loaded; it stays null until that template part loads, so
        /// handlers that use it check for null first.
        /// </summary>
        private Image image;
        private Image searchImage;
        private FilterPopup popupForm = new FilterPopup();

        /// <summary>
        /// Flat list of leaf menu entries built by DealWithData; Search scans it and never changes
        /// it.
        /// </summary>
        private IList<FilterEntity> dataList = new List<FilterEntity>();

        /// <summary>
        /// Entry that Enter opens; set from the box's selection and reset to null when text
        /// changes, the drop-down closes or a page is opened.
        /// </summary>
        private FilterEntity selectedEntity = new FilterEntity();

        /// <summary>
        /// Last sorted result list; null means no fresh search since the last reset, which is the
        /// only case in which KeyOpen's second branch runs.
        /// </summary>
        private IList<FilterEntity> source = new List<FilterEntity>();

        /// <summary>
        /// Replaced in Selector_Loaded by the list from the template; until then this empty list
        /// has no items, so the selection steps are skipped.
        /// </summary>
        private ListBox listBox = new ListBox();

		public FilterPages()
		{
			// Required to initialize variables
			InitializeComponent();
            this.Loaded += FilterPages_Loaded;
            // Search supplies the drop-down items, so Populating is cancelled there and the
            // built-in filtering never runs.
            autoComplete.Populating +=new PopulatingEventHandler(AutoCompleteBox_Populating);
		}

        public void FilterPages_Loaded(object sender, RoutedEventArgs e)
        {
            IsShowTips(true);
           // Repeated Loaded events run the flattening again, but IsExist skips any URL already
           // collected, so entries are not duplicated.
           DealWithData( FilterUtils.MenuSource,string.Empty);
           FilterUtils.acb = autoComplete;
        }

        /// <summary>
        /// With true it writes the placeholder in grey (alpha 160); with false it removes only the
        /// placeholder and turns real text black.
        /// </summary>
        private void IsShowTips(bool show)
        {
            if (show)
            {
                autoComplete.Text = tips;
                autoComplete.Foreground = new SolidColorBrush(Color.FromArgb(160, 109, 109, 109));
            }
            else { 
                // User text is kept; only the placeholder itself is cleared.
                if (autoComplete.Text.Trim() == tips)
                    autoComplete.Text = string.Empty;
            }
            if (!show && autoComplete.Text.Trim() != tips) {
                autoComplete.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
            }

        }

        /// <summary>
        /// Walks the tree depth-first; a node with null or empty ChildNodes is a leaf and becomes
        /// an entry, any other node is only descended. parentName is the Text of the immediate
        /// parent.
        /// </summary>
        private void DealWithData(IHashObject data, string parentName)
        {
              IList list= data.GetValue<IList>("ChildNodes");
              // Only direct children of the node with this literal Text get the suffix below;
              // deeper descendants receive their own parent's Text instead.
              bool isShuJuBanyi = parentName == "数据搬移" ? true : false;
              if (list == null || list.Count == 0)
              {
                  if (!IsExist(data)) { 
                      FilterEntity item = new FilterEntity();
                      // The suffix is appended after TrimEmpty, so its own spaces remain in
                      // pageName and are also fed to the pinyin code.
                      item.pageName = isShuJuBanyi ? string.Format("{0}{1}", TrimEmpty(data.GetValue<string>("Text")), " (数据搬移) ") : TrimEmpty(data.GetValue<string>("Text"));
                      item.pageURL = data.GetValue<string>("Param");
                      item.shortCut = data.GetValue<string>("shortcut", "");
                      // The pinyin code lets Search match by letters and lets doResultSort order
                      // the results.
                      item.pyCode = StringUtils.GetPinyinCode(item.pageName);
                      dataList.Add(item);
                  }
              }
              else
              {
                  for (int i = 0; i < list.Count; i++)
                  {
                      IHashObject da1 = (IHashObject)list[i];
                      // The current node's Text is passed, not parentName, so the suffix rule
                      // looks only one level up.
                      DealWithData(da1, data.GetValue<string>("Text"));
                  }
              }
        }

        /// <summary>
        /// Removes only the space character; tabs and other whitespace stay. Example: "Sales Order"
        /// becomes "SalesOrder". Text must be non-null.
        /// </summary>
        private string TrimEmpty(string Text)
        {
            string revalText=string.Empty;
            char[] chars = Text.ToCharArray();
          
            foreach (char item in chars)
            {
                if(item!=' ')
                revalText += item.ToString();
            }
            return revalText;
        }

        /// <summary>
        /// Linear scan by URL with string equality, so two leaves without Param (both null) count
        /// as the same page and only the first is kept.
        /// </summary>
        private bool IsExist(IHashObject data)
        {
            string url= data.GetValue<string>("Param");
            foreach (var item in dataList)
            {
                if (item.pageURL == url)
                    return true;
            }
            return false;
        }


        

        /// <summary>
        /// Builds copies of the matching entries, sorts them, and hands them to the box as the
        /// drop-down items.
        /// </summary>
        public void Search()
        {
           
           IList<FilterEntity> searchList = new List<FilterEntity>();
           // Empty or whitespace text yields an empty list, which is still assigned so the
           // drop-down shows nothing.
           if (!string.IsNullOrEmpty(autoComplete.Text.Trim()))
            {
                // Upper-cased so a query like "b" matches a pinyin code such as "abc" (compared as
                // "ABC"); the name is compared as-is.
                string searchTxt = autoComplete.Text.ToUpper();
                    for (int i = 0; i < dataList.Count; i++)
                    {
                        string pageName = dataList[i].pageName.Trim();
                        string pyName = dataList[i].pyCode.Trim().ToUpper();
                        if (pageName.Contains(searchTxt) || pyName.Contains(searchTxt))
                        {
                            FilterEntity fe = new FilterEntity();
                            fe.pageName = dataList[i].pageName;
                            fe.pageURL = dataList[i].pageURL;
                            fe.shortCut = dataList[i].shortCut;
                            fe.pyCode = dataList[i].pyCode;
                            // Each copy carries the trimmed query, so the stored entities in
                            // dataList stay unchanged.
                            fe.SearchText = autoComplete.Text.Trim();
                            searchList.Add(fe);
                        }
                    }               
            }
           
                // source becomes non-null here, which blocks KeyOpen's select-first branch until
                // an event resets it.
                autoComplete.ItemsSource = source= doResultSort(searchList);
                autoComplete.PopulateComplete();
                // Highlights the top result so that an immediate Enter opens it through
                // selectedEntity.
                if (listBox.Items.Count > 0)
                {
                    listBox.SelectedIndex = 0;
                    selectedEntity = autoComplete.SelectedItem as FilterEntity;
                }
      }

        /// <summary>
        /// Bubble sort in place: Count passes over adjacent pairs, swapping when IsMoreThan holds,
        /// so codes end in ascending character order. Example: ["ba", "ab"] becomes ["ab", "ba"].
        /// The same list object is returned.
        /// </summary>
        private IList<FilterEntity> doResultSort(IList<FilterEntity> searchList)
        {
            FilterEntity temp = new FilterEntity();
            for (int i = searchList.Count; i > 0; i--)
            {
                for (int j = 0; j < searchList.Count - 1; j++)
                {
                    char[] ch1p1 = searchList[j].pyCode.ToCharArray();
                    char[] ch2p2 = searchList[j + 1].pyCode.ToCharArray();
                    if (IsMoreThan(ch1p1, ch2p2))
                    {
                       

                        temp = searchList[j + 1];
                        searchList[j + 1] = searchList[j];
                        searchList[j] = temp;
                    }
                }
            }
            return searchList;
        }

        /// <summary>
        /// Compares character codes up to the shorter length and the first difference decides:
        /// 'b'(98) against 'a'(97) gives true.
        /// </summary>
        private bool IsMoreThan(char[] py1,char[] py2)
        {
            int minNum = py1.Length > py2.Length ? py2.Length : py1.Length;
            for (int i = 0; i < minNum; i++)
            {
                if (Convert.ToInt32(py1[i]) == Convert.ToInt32(py2[i]))
                    continue;
                else if (Convert.ToInt32(py1[i]) > Convert.ToInt32(py2[i]))
                    return true;
                else
                    return false;
            }
           // When all shared characters match, the shorter code is not greater, so "ab" sorts
           // before "abc"; equal lengths give true.
           if(py1.Length<py2.Length)
               return false;
           else
               return true;
        }

        /// <summary>
        /// Per AutoCompleteBox rules, cancelling Populating means the handler must call
        /// PopulateComplete itself, which Search does.
        /// </summary>
        public void AutoCompleteBox_Populating(object sender, PopulatingEventArgs e)
        {
            e.Cancel = true;
            Search();
            
        }
        /// <summary>
        /// Builds the menu object named by the entry's URL, wires it to the main form and the
        /// triggering click, and creates the page. Entries without a URL do nothing.
        /// </summary>
        private void MouseOpenPage(object sender, MouseButtonEventArgs e, FilterEntity fe)
        {
            if (string.IsNullOrEmpty(fe.pageURL)) return;
            Form form = PageManager.MainForm;
            // The URL doubles as the class name that MenuFactory resolves.
            BaseMenu menu = new MenuFactory<BaseMenu>() { ClassName = fe.pageURL }.ReturnMenu();
            UIUtils.CheckError(menu == null, "请绑定{0}菜单", fe.pageName);
            menu._Form = form;
            menu._sender = sender;
            menu._evt = e;
            menu.ExecuteCreatPage();
            var service = form.Service as MainServiceProxy;
            // Logging and the box reset are queued on the form's dispatcher, so they run after
            // this handler returns.
            form.Dispatcher.BeginInvoke(() =>
            {
                service.AddEventLog(fe.pageURL, (logid) =>
                    {
                        // For these two menu types, the log id returned by the service is stored
                        // on the menu's action; other pages ignore it.
                        switch (fe.pageURL)
                        {
                            case "LIMIT_RESET":
                                LIMIT_RESET limit_reset = (LIMIT_RESET)menu;
                                limit_reset.action.logid = logid;
                                break;
                            case "LIMIT_YEAR_CLOSE":
                                LIMIT_YEAR_CLOSE logLimit = (LIMIT_YEAR_CLOSE)menu;
                                logLimit.action.logid = logid;
                                break;
                            default:
                                break;
                        }
                    });
                // Clearing the selection stops a later Enter from reopening the same page; the box
                // then shows the opened page's name.
                this.selectedEntity = null;
                this.autoComplete.Text = fe.pageName;
                });
      
        }

        /// <summary>
        /// Same steps as MouseOpenPage, but the key event is passed to the menu as _evt.
        /// </summary>
        private void KeyOpenPage(object sender, KeyEventArgs e, FilterEntity fe)
        {
            if (string.IsNullOrEmpty(fe.pageURL)) return;
            Form form = PageManager.MainForm;
            BaseMenu menu = new MenuFactory<BaseMenu>() { ClassName = fe.pageURL }.ReturnMenu();
            UIUtils.CheckError(menu == null, "请绑定{0}菜单", fe.pageName);
            menu._Form = form;
            menu._sender = sender;
            menu._evt = e;
            menu.ExecuteCreatPage();
            var service = form.Service as MainServiceProxy;
            form.Dispatcher.BeginInvoke(() => { 
            service.AddEventLog(fe.pageURL, (logid) =>
            {
                switch (fe.pageURL)
                {
                    case "LIMIT_RESET":
                        LIMIT_RESET limit_reset = (LIMIT_RESET)menu;
                        limit_reset.action.logid = logid;
                        break;
                    case "LIMIT_YEAR_CLOSE":
                        LIMIT_YEAR_CLOSE logLimit = (LIMIT_YEAR_CLOSE)menu;
                        logLimit.action.logid = logid;
                        break;
                    default:
                        break;
                }
            });
                        this.selectedEntity = null;
                        this.autoComplete.Text = fe.pageName;

            });
        }

        /// <summary>
        /// An empty box gets the search icon and placeholder back; source is reset so the next
        /// Enter can select the first item again.
        /// </summary>
        private void autoComplete_LostFocus(object sender, RoutedEventArgs e)
        {
            IsShowSearchImage(autoComplete.Text.Trim() == string.Empty ? true : false);
            IsShowTips(autoComplete.Text.Trim() == string.Empty ? true : false);
            source = null;
        }

        private void autoComplete_GotFocus(object sender, RoutedEventArgs e)
        {
            IsShowTips(false);
            IsShowSearchImage(false);
        }

        /// <summary>
        /// Delete icon: empties the box and returns focus so typing can continue at once.
        /// </summary>
        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            autoComplete.Text = string.Empty;
            source = null;
            autoComplete.Focus();
        }   

        /// <summary>
        /// A click on a drop-down item opens the item the list has selected; a click on empty space
        /// selects nothing and does nothing.
        /// </summary>
        private void Selector_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            FilterEntity currentEntity = (sender as ListBox).SelectedItem as FilterEntity;
            if (currentEntity != null)
                MouseOpenPage(sender, e, currentEntity);

        }

        private void autoComplete_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Enter:
                    KeyOpen(sender, e);
                    break;
                case Key.Up:
                    // Arrow keys have already moved the box's selection by KeyUp, so the
                    // highlighted entry is captured for Enter.
                    selectedEntity = (sender as AutoCompleteBox).SelectedItem as FilterEntity;
                    break;
                case Key.Down:
                    selectedEntity = (sender as AutoCompleteBox).SelectedItem as FilterEntity;
                    break;
                case Key.Right:
                    break;
            }
         
        }

        /// <summary>
        /// First Enter with a selection opens it. Without one, if results exist and source has been
        /// reset, it reopens the drop-down with the top item selected, so a second Enter opens
        /// that.
        /// </summary>
        private void KeyOpen(object sender, KeyEventArgs e)
        {
            FilterEntity currentEntity = new FilterEntity();
            if (selectedEntity != null)
            {
                KeyOpenPage(sender, e, selectedEntity);
                source = null;
            }
            else if (listBox != null && listBox.Items.Count > 0 && source == null)
            {
                // Reopening the drop-down makes the first item visible before it is selected and
                // captured.
                autoComplete.IsDropDownOpen = true;
                listBox.SelectedIndex = 0;
                selectedEntity = (sender as AutoCompleteBox).SelectedItem as FilterEntity;
            }
        }

        private bool IsMatch(ref FilterEntity accurateEntity)
        {
            if (dataList == null || dataList.Count==0)
            {
                return false;
            }
            else
            { 
                for (int i = 0; i < dataList.Count;i++)
                { 
                    if(autoComplete.Text.Trim()==dataList[i].pageName)
                    {
                        accurateEntity=dataList[i];
                        return true; 
                    }
                }
                return false;
            }

          
        }

        private void delBtn_Loaded(object sender, RoutedEventArgs e)
        {
            image = sender as Image;
        }

        /// <summary>
        /// Any edit drops the captured selection, so Enter cannot open an entry that no longer
        /// matches the text.
        /// </summary>
        private void autoComplete_TextChanged(object sender, RoutedEventArgs e)
        {
            selectedEntity = null;
            // Before the template's delete icon loads there is nothing to toggle.
            if (image == null) return;
            if (autoComplete.Text.Trim() != string.Empty && autoComplete.Text.Trim() != tips)
            {
                image.Visibility = Visibility.Visible;
                searchImage.Visibility = Visibility.Collapsed;
            }
            else
            {
                image.Visibility = Visibility.Collapsed;
            }
        }

        private void delBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            image.Cursor = System.Windows.Input.Cursors.Hand;
        }

        private void SearchBtn_Loaded(object sender, RoutedEventArgs e)
        {
            searchImage = sender as Image;
        }

        private void IsShowSearchImage(bool show)
        {
            searchImage.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
        }

        private void bgimage_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {

        }

        /// <summary>
        /// Closing the drop-down resets both markers, so Enter neither opens a stale entry nor is
        /// blocked by an old result list.
        /// </summary>
        private void autoComplete_DropDownClosed(object sender, RoutedPropertyChangedEventArgs<bool> e)
        {
            source = null;
            selectedEntity = null;
        }

        /// <summary>
        /// Swaps in the template's list so Search and KeyOpen act on the visible items.
        /// </summary>
        private void Selector_Loaded(object sender, RoutedEventArgs e)
        {
            listBox = sender as ListBox;
        }

    }
}
