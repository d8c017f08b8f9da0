<Form>
  <RadioButtonList Name="rbtnIFaudit" />
  <Button Name="btnCheckIn" Text="出库操作" />
  <Button Name="btnOverBack" Text="doOverBack" />
  <MemoEdit Name="auditexplain" />
  <Button Name="btnOk" Text="批量审核操作" />
</Form>
