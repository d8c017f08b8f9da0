<Form>
  <XWSelectorEdit Name="mKtype" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="ShowData" />
</Form>
