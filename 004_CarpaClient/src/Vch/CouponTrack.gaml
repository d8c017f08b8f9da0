<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid">
    <Column DataField="costtotal" />
  </XWGrid>
  <Button Name="__button1" Text="doExport" />
  <Button Name="__button2" Text="doShowBill" />
</Form>
