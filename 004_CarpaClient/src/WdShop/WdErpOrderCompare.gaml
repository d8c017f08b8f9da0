<Form>
  <DropDownEdit Name="FilterType" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <CheckBox Name="shownotmatch" />
  <Button Name="__button1" Text="doQueryCond" />
  <XWGrid Name="grid" />
</Form>
