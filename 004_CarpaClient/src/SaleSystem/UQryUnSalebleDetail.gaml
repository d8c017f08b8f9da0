<Form>
  <HiddenField Name="mode" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
</Form>
