<Form>
  <HiddenField Name="erptypeid" />
  <HiddenField Name="postypeid" />
  <HiddenField Name="poscount" />
  <HiddenField Name="erpcount" />
  <HiddenField Name="erpfullname" />
  <HiddenField Name="posfullname" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <DropDownColumn Name="__卍grid卍dropDownColumn1" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
