<Form>
  <Label Name="lblTitle" />
  <XWGrid Name="grid" />
  <ReportAction Name="Te_BankAccountQuery" />
  <HSpacer Name="printPannel" />
  <Button Name="btnEdit" Text="编辑内容" />
  <Button Name="btnDelete" Text="删除" />
</Form>
