<Form>
  <HPanel Name="SearchPnl" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="doSearchData" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="Has the same effect as a double-click on the row" />
</Form>
