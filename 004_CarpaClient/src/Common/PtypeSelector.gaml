<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="mPty" />
  <HiddenField Name="ishave" />
  <VPanel Name="mainPanel" />
  <TextEdit Name="usercode" DataField="usercode" />
  <TextEdit Name="pfullname" />
  <TextEdit Name="entrycode" DataField="entrycode" />
  <TextEdit Name="dwgno" DataField="dwgno" />
  <TextEdit Name="area" DataField="area" />
  <TextEdit Name="type" DataField="type" />
  <TextEdit Name="standard" DataField="standard" />
  <XWSelectorEdit Name="selectptypecategory" DataField="selectptypecategory" />
  <HPanel Name="Hstype" />
  <XWSelectorEdit Name="stype" />
  <TextEdit Name="generaltype" DataField="generaltype" />
  <TextEdit Name="generaldwgno" DataField="generaldwgno" />
  <Button Name="__button1" Text="查询" />
  <CheckBox Name="isshowzero" Text="查询" DataField="isshowzero" />
  <CheckBox Name="isall" />
  <Button Name="__button2" Text="doQueryTreePath" />
  <TextLabel Name="TreePath" />
  <RadioButtonList Name="ShowType" />
  <TreeView Name="tree1" />
  <VPanel Name="showTreePanel" />
  <SpeedButton Name="showTree" Text="展开或收起左侧树" />
  <cc:FXGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </cc:FXGrid>
  <Label Name="RedTip" />
  <XWPrevLayerButton Name="btnPre" Text="上次按钮事件" />
  <XWNextLayerButton Name="btnNext" Text="下次按钮事件" />
  <Button Name="btnAdd" Text="添加基本信息" />
  <Button Name="btnAddLeaf" Text="添加最底层级数据" />
  <Button Name="btnAddType" Text="doAddType" />
  <Button Name="__button3" Text="选择数据" />
</Form>
