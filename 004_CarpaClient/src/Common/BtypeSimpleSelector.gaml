<Form>
  <HiddenField Name="mBty" />
  <TextEdit Name="usercode" />
  <TextEdit Name="fullname" />
  <Button Name="__button1" Text="查询" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn2" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnAddLeaf" Text="新建末级类型" />
  <Button Name="btnAddType" Text="新建类型" />
  <Button Name="__button2" Text="选择" />
</Form>
