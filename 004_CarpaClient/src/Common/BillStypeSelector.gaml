<Form>
  <HiddenField Name="mSty" />
  <TextEdit Name="usercode" DataField="usercode" />
  <TextEdit Name="fullname" DataField="fullname" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn2" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnAdd" Text="doAddStype" />
  <Button Name="btnAddLeaf" Text="doAddLeaf" />
  <Button Name="btnAddType" Text="doAddType" />
  <Button Name="__button2" Text="doBtnSelectClick" />
</Form>
