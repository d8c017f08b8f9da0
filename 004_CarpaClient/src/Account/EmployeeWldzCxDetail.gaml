<Form>
  <Label Name="repLabel" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid">
    <Column DataField="col1" />
    <Column DataField="col2" />
    <Column DataField="col3" />
  </XWGrid>
  <ReportAction Name="printGrid" />
  <Button Name="btnHiddenZero" Text="doHiddenZeroQty" />
  <Button Name="btnShowZero" Text="doShowZeroQty" />
  <Button Name="__button1" Text="单据跳转" />
</Form>
