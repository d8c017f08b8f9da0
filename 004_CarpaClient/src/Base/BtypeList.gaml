<Form>
  <HiddenField Name="parid" DataField="parid" />
  <TreeView Name="tree1" />
  <XWGrid Name="grid" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnShowStopped" Text="doShowStopped" />
  <Button Name="btnStart" Text="doStart" />
  <Button Name="__button1" Text="高级查询事件" />
  <MenuItem Name="__menuItem1" Text="doFilterDate" />
  <Button Name="__button2" Text="自定义" />
</Form>
