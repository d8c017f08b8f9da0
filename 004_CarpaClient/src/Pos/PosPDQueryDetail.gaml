<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sEtype" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sCtype" />
  <XWSelectorEdit Name="sWtype" />
  <DropDownEdit Name="billState" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
</Form>
