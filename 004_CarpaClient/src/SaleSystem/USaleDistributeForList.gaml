<Form>
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sPtype" />
  <DropDownEdit Name="OpTypeID" />
  <DropDownEdit Name="OpID" />
  <Button Name="__button1" Text="Checks run in order" />
  <XWGrid Name="grid" />
  <DataPager Name="dataPager" />
  <Button Name="__button2" Text="Showpicture" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
