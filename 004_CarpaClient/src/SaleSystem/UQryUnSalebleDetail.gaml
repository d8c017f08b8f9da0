<Form xmlns:dc="CarpaClient.Controls">
  <HiddenField Name="mode" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <dc:DressGrid Name="grid" />
</Form>
