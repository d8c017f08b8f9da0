<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sKtype" />
  <Button Name="__button1" Text="The same date checks as the list screen run before the stock view is refreshed" />
  <XWGrid Name="grid" />
</Form>
