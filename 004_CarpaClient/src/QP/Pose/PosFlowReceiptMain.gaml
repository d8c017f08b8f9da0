<Form>
  <HiddenField Name="stypeid" DataField="stypeid" />
  <HiddenField Name="etypeid" DataField="etypeid" />
  <HiddenField Name="stockid" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <TextLabel Name="posname" DataField="posname" />
  <TextLabel Name="QueryType" />
  <XWGrid Name="grid">
    <TextColumn Name="__卍grid卍textColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="刷新" />
  <Button Name="manualBalance" Text="零售结存" />
  <Button Name="detailaccount" Text="doShowPosDetail" />
</Form>
