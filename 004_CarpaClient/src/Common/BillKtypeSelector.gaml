<Form>
  <HiddenField Name="mKty" />
  <HiddenField Name="stypeid" />
  <TextEdit Name="usercode" DataField="usercode" />
  <TextEdit Name="fullname" DataField="fullname" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn2" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnAdd" Text="doAddKtype" />
  <Button Name="btnAddLeaf" Text="选中当前页全部末级仓库" />
  <Button Name="btnAddType" Text="选择整个类别" />
  <Button Name="__button2" Text="doBtnSelectClick" />
</Form>
