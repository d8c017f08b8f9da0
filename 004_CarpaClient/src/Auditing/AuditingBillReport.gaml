<Form>
  <DropDownEdit Name="BillState" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <XWSelectorEdit Name="sVtype" />
  <XWSelectorEdit Name="branchid" DataField="branchid" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="sBtype" />
  <Button Name="__button1" Text="查询确认" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="审核" />
  <Button Name="__button3" Text="批审" />
  <Button Name="__button4" Text="doUnAuditBill" />
  <Button Name="__button5" Text="doShowAuditHistory" />
  <Button Name="__button6" Text="查看单据并设置页面打印按钮不显示" />
</Form>
