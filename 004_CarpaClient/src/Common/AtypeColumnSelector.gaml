<Form>
  <HiddenField Name="mAty" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnAdd" Text="doAddAtype" />
  <HSpacer Name="HSpacerAdd" />
  <Button Name="btnAddLeaf" Text="doAddLeaf" />
  <Button Name="btnAddType" Text="doAddType" />
  <Button Name="__button2" Text="选择" />
</Form>
