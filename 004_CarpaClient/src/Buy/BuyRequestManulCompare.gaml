<Form>
  <Label Name="fullname" DataField="fullname" />
  <Label Name="usercode" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="btype" DataField="btype" />
  <Button Name="__button1" Text="查询" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="比价" />
</Form>
