<Form>
  <HiddenField Name="mPty" />
  <TextEdit Name="usercode" DataField="usercode" />
  <TextEdit Name="pfullname" />
  <TextEdit Name="entrycode" DataField="entrycode" />
  <TextEdit Name="area" DataField="area" />
  <HPanel Name="Hstype" />
  <XWSelectorEdit Name="stype" />
  <Button Name="__button1" Text="doQuery" />
  <CheckBox Name="isall" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn2" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnAdd" Text="增加" />
  <Button Name="btnAddLeaf" Text="doAddLeaf" />
  <Button Name="btnAddType" Text="doAddType" />
  <Button Name="__button2" Text="确定" />
</Form>
