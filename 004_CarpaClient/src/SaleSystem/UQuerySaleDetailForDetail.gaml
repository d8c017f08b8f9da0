<Form xmlns:dc="CarpaClient.Controls">
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sVtype" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="sCtype" />
  <XWSelectorEdit Name="sWtype" />
  <DropDownEdit Name="OpTypeID" />
  <DropDownEdit Name="OpID" />
  <CheckBox Name="DressGridShowTotal" Text="DoDressGridShowTotal" />
  <Button Name="__button1" Text="doStat" />
  <dc:DressGrid Name="grid" />
  <Button Name="btnBill" Text="doShowBill" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
