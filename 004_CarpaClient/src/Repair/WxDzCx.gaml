<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="__button2" Text="doShowBill" />
  <Button Name="__button3" Text="doJsGc" />
</Form>
