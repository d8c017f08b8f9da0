<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="__button2" Text="doShowAll" />
</Form>
