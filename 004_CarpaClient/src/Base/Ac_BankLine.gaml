<Form>
  <HiddenField Name="enableEdit" />
  <XWGrid Name="grid" />
  <ReportAction Name="Ac_BankLine" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnCopy" Text="doReplicate" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnShow" Text="显示停用项" />
  <Button Name="btnStart" Text="启用" />
  <Button Name="btnStop" Text="停用" />
  <Button Name="btnDelete" Text="删除" />
</Form>
