<Form xmlns:cc="CarpaClient.Controls">
  <cc:FXGrid Name="grid" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnCopy" Text="doReplicate" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDelete" Text="doDelete" />
  <CloseButton Name="btnClose" />
  <Button Name="btnSearch" Text="doSearch" />
</Form>
