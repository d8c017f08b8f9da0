<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sPtype" />
  <Button Name="__button1" Text="Validates the date range before querying" />
  <XWGrid Name="grid" />
</Form>
