<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="Asks the query again" />
</Form>
