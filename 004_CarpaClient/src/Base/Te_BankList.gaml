<Form>
  <Label Name="lblTitle" />
  <XWGrid Name="grid" />
  <ReportAction Name="Te_BankList" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDelete" Text="doDelete" />
</Form>
