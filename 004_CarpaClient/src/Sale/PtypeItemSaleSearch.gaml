<Form>
  <HiddenField Name="billtypeid" />
  <HiddenField Name="dtypeid" DataField="dtypeid" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doQueryCond" />
  <Button Name="__button2" Text="doGridPagerRefresh" />
  <Button Name="__button3" Text="doShowDetail" />
</Form>
