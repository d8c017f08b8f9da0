<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="Employee" />
  <Button Name="__button1" Text="统计" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="按月对比费用" />
  <Button Name="__button3" Text="显示明细" />
</Form>
