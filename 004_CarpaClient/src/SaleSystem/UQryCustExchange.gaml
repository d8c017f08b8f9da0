<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sBtype" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
</Form>
