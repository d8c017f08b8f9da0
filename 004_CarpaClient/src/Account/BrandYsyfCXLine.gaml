<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <Label Name="stype" DataField="stype" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="__button2" Text="doShowDetail" />
</Form>
