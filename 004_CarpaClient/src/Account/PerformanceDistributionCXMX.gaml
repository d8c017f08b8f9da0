<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <TextLabel Name="etype" DataField="etype" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="单据调阅" />
  <Button Name="__button2" Text="说明" />
</Form>
