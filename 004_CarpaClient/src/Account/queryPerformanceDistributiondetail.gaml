<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <TextLabel Name="etype" DataField="etype" />
  <XWGrid Name="grid">
    <Column DataField="billmaoli" />
  </XWGrid>
  <Button Name="__button1" Text="doShowBill" />
</Form>
