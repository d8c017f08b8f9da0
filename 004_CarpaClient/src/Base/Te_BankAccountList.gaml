<Form>
  <Label Name="lblTitle" />
  <XWGrid Name="grid" />
  <ReportAction Name="Te_BankAccountList" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnCopy" Text="doReplicate" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDelete" Text="doDelete" />
  <Button Name="btnSearch" Text="doSearch" />
  <Button Name="btnShowCancel" Text="doShowCancel" />
  <Button Name="btnCancel" Text="doCancel" />
</Form>
