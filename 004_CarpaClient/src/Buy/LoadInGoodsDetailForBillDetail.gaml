<Form xmlns:dc="CarpaClient.Controls">
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sVtype" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sBtype" />
  <DropDownEdit Name="Filter" />
  <XWSelectorEdit Name="sCtype" />
  <XWSelectorEdit Name="sWtype" />
  <CheckBox Name="DressGridShowTotal" Text="DoDressGridShowTotal" />
  <Button Name="__button1" Text="统计" />
  <dc:DressGrid Name="grid" />
  <Button Name="btnBill" Text="doShowBill" />
</Form>
