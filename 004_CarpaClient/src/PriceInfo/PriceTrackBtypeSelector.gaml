<Form>
  <HiddenField Name="userid" />
  <HiddenField Name="sysInputCount" />
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="fullname" DataField="fullname" />
  <HiddenField Name="code" />
  <HiddenField Name="partypeid" />
  <HiddenField Name="big" />
  <HiddenField Name="SelectList" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="過濾按钮" />
  <TextEdit Name="usercode" DataField="usercode" />
  <TextEdit Name="pfullname" />
  <TextEdit Name="entrycode" DataField="entrycode" />
  <TextEdit Name="dwgno" DataField="dwgno" />
  <TextEdit Name="area" DataField="area" />
  <TextEdit Name="type" DataField="type" />
  <TextEdit Name="generaltype" DataField="generaltype" />
  <TextEdit Name="generaldwgno" DataField="generaldwgno" />
  <Button Name="__button2" Text="查询按钮" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="typeid" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnAll" Text="doAll" />
  <Button Name="btnAddType" Text="doAddType" />
  <Button Name="__button3" Text="选中按钮" />
</Form>
