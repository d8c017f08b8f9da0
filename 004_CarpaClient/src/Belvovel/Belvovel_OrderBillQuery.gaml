<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <XWGrid Name="grid2" />
  <Button Name="__button1" Text="doQuery" />
  <Button Name="__button2" Text="doDownLoadBill" />
  <Button Name="__button3" Text="doDownLoadBillWithCondition" />
  <Button Name="__button4" Text="doModifyBill" />
  <Button Name="__button5" Text="doAuditBill" />
  <Button Name="__button6" Text="doCreateSaleBill" />
</Form>
