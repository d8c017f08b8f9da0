<Form>
  <HiddenField Name="etypeid" DataField="etypeid" />
  <Label Name="repLabel" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid">
    <Column DataField="colname1" />
    <Column DataField="colname2" />
    <Column DataField="colname3" />
  </XWGrid>
  <ReportAction Name="printGrid" />
  <Button Name="__button1" Text="doFilter" />
  <Button Name="__button2" Text="doShowDetail" />
</Form>
