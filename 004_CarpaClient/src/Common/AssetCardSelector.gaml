<Form>
  <HiddenField Name="mPty" />
  <HiddenField Name="GridRate" />
  <HiddenField Name="BillType" />
  <TextEdit Name="usercode" DataField="usercode" />
  <TextEdit Name="pfullname" />
  <XWSelectorEdit Name="depmean" />
  <XWSelectorEdit Name="Department" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn2" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnAdd" Text="doAddPtype" />
  <Button Name="btnAddLeaf" Text="doAddLeaf" />
  <Button Name="__button2" Text="doBtnSelectClick" />
</Form>
