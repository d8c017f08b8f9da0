<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Hotkey Name="KeyIns" />
  <GraspTextEdit Name="TemplateName" />
  <GraspXWSelectorEdit Name="Ptype" />
  <GraspXWSelectorEdit Name="Ktype" />
  <GraspXWSelectorEdit Name="Ktype2" />
  <NumberEdit Name="ProduceQty" />
  <Label Name="ProduceQtyLable" />
  <TextEdit Name="Comment" />
  <XWGrid Name="Grid">
    <Column DataField="pusercode" />
    <Column DataField="pfullname" />
  </XWGrid>
  <XWMenuButton Name="Draft" Text="生成拆装单和组装单功能" />
  <PopupMenu Name="darftmenu" />
  <MenuItem Name="__menuItem1" Text="生成组装单草稿" />
  <MenuItem Name="__menuItem2" Text="生成拆装单草稿" />
  <GraspButton Name="DeleteRows" Text="删除行数据" />
  <GraspButton Name="Save" Text="保存" />
  <GraspButton Name="__graspButton1" Text="另存为功能" />
  <GraspButton Name="__graspButton2" Text="模板数量刷新" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspCancelButton Name="Close" />
</Form>
