<Form>
  <HiddenField Name="BTypeLx" DataField="BTypeLx" />
  <HiddenField Name="Mbty" />
  <HiddenField Name="Mbty2" />
  <HiddenField Name="KbtypeLimit" />
  <HiddenField Name="GbtypeLimit" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="模糊查询" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnAdd" Text="新增该节点下基本信息" />
  <HSpacer Name="HSpacerAdd" />
  <Button Name="btnAddLeaf" Text="新增该类别下所有末级" />
  <Button Name="btnAddType" Text="新增子类" />
  <HSpacer Name="HSpacerAdd1" />
  <Button Name="__button2" Text="doBtnSelectClick" />
</Form>
