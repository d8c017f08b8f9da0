<Form>
  <HiddenField Name="parid" DataField="parid" />
  <Label Name="typePath" />
  <XWGrid Name="grid" />
  <ReportAction Name="Ac_CashMoneyItems" />
  <HSpacer Name="printPannel" />
  <XWNextLayerButton Name="layername" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnCopy" Text="doReplicate" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnCatetory" Text="doCategory" />
  <Button Name="btnDelete" Text="doDelete" />
</Form>
