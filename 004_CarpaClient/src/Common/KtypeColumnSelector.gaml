<Form>
  <HiddenField Name="mKty" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnAdd" Text="doAddKtype" />
  <HSpacer Name="AddKtypeHSpace" />
  <Button Name="__button2" Text="doBtnSelectClick" />
</Form>
