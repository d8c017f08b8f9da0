<Form>
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sCtype" />
  <XWSelectorEdit Name="sWtype" />
  <DropDownEdit Name="OpTypeID" />
  <DropDownEdit Name="OpID" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
  <DataPager Name="dataPager" />
  <Button Name="__button2" Text="Showpicture" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
</Form>
