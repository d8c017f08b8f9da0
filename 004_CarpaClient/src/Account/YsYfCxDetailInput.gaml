<Form>
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <Button Name="__button1" Text="Reads the dates from the form" />
</Form>
