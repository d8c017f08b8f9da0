<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <XWGrid Name="grid2" />
  <Button Name="__button1" Text="doQuery" />
  <Button Name="__button2" Text="doDownLoadSaleBackApply" />
  <Button Name="__button3" Text="doDownLoadSaleBackApplyCondition" />
  <Button Name="__button4" Text="doModifyBill" />
  <Button Name="__button5" Text="doAuditBill" />
  <Button Name="__button6" Text="doFAuditBill" />
  <Button Name="__button7" Text="doCreateSaleBack" />
</Form>
