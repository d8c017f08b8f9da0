<Form>
  <Label Name="Title" />
  <TextLabel Name="Stock" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <Column DataField="LoseTotal" />
    <Column DataField="overflowTotal" />
    <Column DataField="StockTotal" />
  </XWGrid>
  <ReportAction Name="printGrid" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="__button2" Text="doShowDetail" />
</Form>
