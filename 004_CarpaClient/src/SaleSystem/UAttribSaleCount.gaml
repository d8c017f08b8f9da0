<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
</Form>
