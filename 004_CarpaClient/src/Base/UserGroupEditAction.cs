/*
 * Edits a user group's membership using two grids. gridGrouped (left) lists the rows in the group,
 * and gridUNGrouped (right) lists the rest. After each grid binds, its rows are copied into
 * LeftGrid or RightGrid and serialized to JSON. doLight and doRight move selected rows between
 * those lists and rebind both grids from them. doConfirm checks the name and, depending on the
 * "edit" page parameter, sends the grids' current rows through edit or save. oldData is cloned
 * when the form loads and serves as the blank template restored after a successful create.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Collections;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using Galbenia.Web.Ajax;
using MessageBox = Galbenia.Windows.Common.MessageBox;
namespace CarpaClient.Base
{
    public class UserGroupEditAction : PageAction<UserGroupEditForm, UserGroupEditServiceProxy>
    {
        /// <summary>
        /// Snapshot of the form's data source taken on Loaded. save binds a fresh clone of it, so
        /// the snapshot itself stays unchanged for later resets.
        /// </summary>
        IHashObject oldData;

        bool isSave = false;
        string rightUlist = "";
        string belongToGroup = "";

        string strLeftJson;
        string strRightJson;

        //记录左右集合数据
        HashObjectList LeftGrid = new HashObjectList();
        HashObjectList RightGrid = new HashObjectList();


        /// <summary>
        /// While a flag is true, the matching grid's AfterDataBind reloads LeftGrid or RightGrid
        /// from the grid's rows. doLight clears isLeftLoad and doRight clears isRightLoad, after
        /// which later binds keep the in-memory lists that hold the moved rows.
        /// </summary>
        bool isLeftLoad = true;
        bool isRightLoad = true;

        public override void Initialize()
        {
            base.Initialize();
            // The move buttons are enabled only when the user may add or remove group members;
            // otherwise they keep the state the form gives them.
            if (Limit.LIMIT_EMPLOYEE_GROUP_MANAGE_ADD || Limit.LIMIT_EMPLOYEE_GROUP_MANAGE_DEL)
            {
                Form.right.IsEnabled = true;
                Form.left.IsEnabled = true;
            }
            Form.Loaded += (sender, e) => { oldData = ((IHashObject)Form.DataSource).Clone(); };

            // Serialization runs whether or not the list was reloaded, so after each bind
            // strLeftJson is the JSON of LeftGrid as it stands.
            Form.gridGrouped.AfterDataBind += (object sender, EventArgs e) => {
                if (isLeftLoad)
                {
                    LeftGrid = ConvertObject((ArrayList)Form.gridGrouped.SaveData());
                }
                SerializeData(LeftGrid, out strLeftJson);
            };
            Form.gridUNGrouped.AfterDataBind += (object sender, EventArgs e) =>
            {
                if (isRightLoad)
                {
                    RightGrid = ConvertObject((ArrayList)Form.gridUNGrouped.SaveData());
                }
                SerializeData(RightGrid, out strRightJson);
            };
        }

        /// <summary>
        /// Produces null for a null list, otherwise the JSON text of the list's items.
        /// </summary>
        private void SerializeData(System.Collections.IList tempGrid, out string temstrJson)
        {
            temstrJson = null;
            if (tempGrid != null)
                temstrJson = JavaScriptSerializer.CreateInstance().Serialize(tempGrid);
        }

        /// <summary>
        /// Copies an ArrayList into a new HashObjectList. Every element must be a HashObject or the
        /// foreach cast throws InvalidCastException. An empty list gives an empty result.
        /// </summary>
        private HashObjectList ConvertObject(ArrayList array)
        {
            HashObjectList result = new HashObjectList();
            foreach (HashObject item in array)
            {
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// 点击找到已经选中的UnGrouped，并将其加入到Grouped
        /// </summary>
        public void doLight(object sender, EventArgs e)
        {
            // SelectedItems must be an ArrayList for this cast. No selection gives an empty list,
            // and only a warning is shown.
            IHashObjectList datalist = ConvertObject((ArrayList)Form.gridUNGrouped.SelectedItems);
            if (datalist.Count == 0)
            {
                MessageBox.Show("没有选中记录！");
            }
            else
            {
                for (int i = 0; i < datalist.Count; i++)
                {
                    // The selectedUNGrouped field is dropped from each selected row before it is
                    // looked up, so a moved row arrives in the other grid without it.
                    datalist[i].Remove("selectedUNGrouped");
                    // A row moves only if RightGrid contains it, and it is added to LeftGrid only
                    // if not already there, so no duplicates appear. For example, selecting three
                    // rows of which one is absent from RightGrid moves two.
                    if (RightGrid.Contains(datalist[i]))
                    {
                        RightGrid.Remove(datalist[i]);
                        if (!LeftGrid.Contains(datalist[i]))
                            LeftGrid.Add(datalist[i]);
                    }
                }
                // Keeps later binds of the grouped grid from reloading LeftGrid from the grid, so
                // the moved rows are not lost.
                isLeftLoad = false;
                Form.gridGrouped.Refresh(LeftGrid);
                Form.gridUNGrouped.Refresh(RightGrid);
            }
        }

        /// <summary>
        /// 点击找到已经选中的 Grouped，并将其加入到UNGrouped
        /// </summary>
        public void doRight(object sender, EventArgs e)
        {
            IHashObjectList datalist = ConvertObject((ArrayList)Form.gridGrouped.SelectedItems);
            if (datalist.Count == 0)
            {
                MessageBox.Show("没有选中记录！");
            }
            else
            {

                for (int i = 0; i < datalist.Count; i++)
                {
                    // Mirror of doLight. selectedGrouped is dropped, and a row moves from LeftGrid
                    // to RightGrid only when LeftGrid contains it.
                    datalist[i].Remove("selectedGrouped");
                    if (LeftGrid.Contains(datalist[i]))
                    {
                        LeftGrid.Remove(datalist[i]);
                        if (!RightGrid.Contains(datalist[i]))
                            RightGrid.Add(datalist[i]);
                    }
                }
                isRightLoad = false;
                Form.gridGrouped.Refresh(LeftGrid);
                Form.gridUNGrouped.Refresh(RightGrid);
            }

        }
        /// <summary>
        /// 确认操作，执行保存数据
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            isSave = true;
            string name = Form.edUGName.Text;
            string comment = Form.edComment.Text;
            // Emptiness of the name is checked through UIUtils.CheckError before anything is sent.
            UIUtils.CheckError(name == "", "角色名称不能为空！");

            // Members are taken from what the grids hold now, not from LeftGrid and RightGrid.
            System.Collections.IList userGrouped = Form.gridGrouped.SaveData();
            System.Collections.IList userUnGrouped = Form.gridUNGrouped.SaveData();

            // With edit true, both member lists and the gid page parameter go to
            // modifyGroupDetail; otherwise only the grouped rows are sent to create a new group.
            if (PageParams.GetValue<bool>("edit"))
            {
                edit(name, comment, PageParams.GetValue<string>("gid"), userGrouped, userUnGrouped);
            }
            else
                save(name, comment, userGrouped);
        }
        /// <summary>
        /// 新建操作时从角色组到工种的字段保存
        /// </summary>
        public void save(string name, string comment, System.Collections.IList list)
        {

            Service.userSave(name, comment, list, delegate(int result)
            {
                // Only result 1 counts as success. After the user closes the message, the form is
                // reset to a fresh clone of oldData and refreshed, ready for another group.
                if (result == 1)
                    MessageBox.Show("角色创建成功！", delegate()
                    {
                        // Cleared once the reply reports success.
                        LeftGrid.Clear();
                        IHashObject newData = oldData.Clone();
                        Form.DataSource = newData;
                        Form.Refresh();

                        Form.edUGName.Focus();
                    });
                else
                    MessageBox.Show("角色创建失败！");
            });

        }
        /// <summary>
        /// 编辑操作时从角色组到工种的字段保存
        /// </summary>
        public void edit(string name, string comment, string id, System.Collections.IList list, System.Collections.IList list2)
        {
            Service.modifyGroupDetail(name, comment, id, list, list2, delegate(int result)
            {
                // Result 3 means the name is already taken, and focus returns to the name box.
                // Result 1 is success, and any other value is reported as a failure.
                if (result==3)
                {
                    MessageBox.Show("角色名称已存在,请重新输入！", delegate()
                    {
                        Form.edUGName.Focus();
                    });
                }
                else if (result==1)
                {
                    // Cleared once the reply reports success.
                    LeftGrid.Clear();
                    new ShowAlertMessage(0, "0", "角色修改成功").doShowMessageDelegateOkCancel(0, Form, true, false);
                }
                else
                    MessageBox.Show("角色修改失败！");
            });
        }

    };
};
