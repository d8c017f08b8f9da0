<Form>
  <XWSelectorEdit Name="Ktype" />
  <DateEdit Name="BeginDate" />
  <DateEdit Name="EndDate" />
  <Button Name="btnQuery" Text="OnQuery" />
  <XWGrid Name="Grid" />
  <Button Name="btnShowBill" Text="OnShowBill" />
  <Button Name="btnNewBill" Text="OnNewBill" />
  <Button Name="btnEditBill" Text="OnEditBill" />
  <Button Name="btnDelBill" Text="删除单据" />
  <Button Name="btnPdPress" Text="盘点过帐" />
  <Button Name="btnPdCount" Text="盘亏统计" />
  <Button Name="btnShowBCBill" Text="查看报损单" />
  <Button Name="btnShowBYBill" Text="OnShowBYBill" />
  <CloseButton Name="btnClose" />
</Form>
