<Form>
  <RadioButtonList Name="radioMenuList" />
  <TreeView Name="tree" />
  <Button Name="singelBtn" Text="单位内部通讯录" />
  <Button Name="architectureBtn" Text="DoArchitecture" />
  <Button Name="__button1" Text="信息栏目阅读情况" />
  <Button Name="__button2" Text="信息抽取调配" />
  <Button Name="__button3" Text="信息栏目阅读密码修改" />
  <Button Name="__button4" Text="DoLoginCheck" />
  <Button Name="btnNew" Text="DoAdd_Click" />
  <Button Name="btnMoveOrder" Text="排序操作" />
  <Button Name="btnMove" Text="选中移动操作" />
  <Button Name="btnTemplate" Text="DoTemplate" />
  <Button Name="btnModify" Text="DoMenuEdit" />
  <Button Name="btnDel" Text="DoMenuDel" />
  <Button Name="btnPurview" Text="DoPurview" />
</Form>
