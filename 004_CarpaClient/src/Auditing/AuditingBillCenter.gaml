<Form>
  <DropDownEdit Name="BillState" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <XWSelectorEdit Name="sVtype" />
  <XWSelectorEdit Name="branchid" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="operate" />
  <XWSelectorEdit Name="sBtype" />
  <Button Name="__button1" Text="doConfirm" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doShowAuditHistory" />
  <Button Name="__button3" Text="doShowBill" />
</Form>
