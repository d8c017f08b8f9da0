<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
  </XWGrid>
  <Button Name="__button1" Text="doGridPagerRefresh" />
</Form>
