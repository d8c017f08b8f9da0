<Form>
  <Label Name="lblStype" />
  <TextLabel Name="StypeName" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="pty" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="Asks the conditions again" />
</Form>
