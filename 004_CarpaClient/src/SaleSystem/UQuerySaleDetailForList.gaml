<Form>
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sVtype" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sBtype" />
  <DropDownEdit Name="OpTypeID" />
  <DropDownEdit Name="OpID" />
  <Button Name="__button1" Text="Dates must both be set with start not after end" />
  <XWGrid Name="grid" />
  <Button Name="btnBill" Text="doShowBill" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
