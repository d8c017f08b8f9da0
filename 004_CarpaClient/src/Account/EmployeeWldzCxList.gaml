<Form>
  <HiddenField Name="etypeid" DataField="etypeid" />
  <HiddenField Name="efullname" DataField="efullname" />
  <Label Name="repLabel" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid">
    <Column DataField="colname1" />
    <Column DataField="ncolname1" />
    <Column DataField="colname2" />
    <Column DataField="ncolname2" />
    <Column DataField="colname3" />
  </XWGrid>
  <ReportAction Name="printGrid" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="doShowDetail" />
  <Button Name="__button3" Text="doShowLine" />
  <Button Name="__button4" Text="doShowHint" />
  <Button Name="Init" Text="doInit" />
</Form>
