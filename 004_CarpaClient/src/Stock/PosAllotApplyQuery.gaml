<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="Accept" Text="doAccept" />
  <Button Name="Rejected" Text="doRejected" />
  <Button Name="Add" Text="doAdd" />
  <Button Name="Modify" Text="doModify" />
  <Button Name="Delete" Text="doDelete" />
  <Button Name="Invalid" Text="doInvalid" />
  <Button Name="Check" Text="doCheck" />
  <Button Name="Export" Text="doExport" />
  <Button Name="Stop" Text="doStop" />
  <Button Name="FreeStop" Text="doFreeStop" />
  <Button Name="StopDetail" Text="终止说明" />
  <XWMenuButton Name="CreateAllotBill" />
  <PopupMenu Name="CreateAllotBillDropDown" />
  <MenuItem Name="CreateMoveBill" />
  <MenuItem Name="CreateMoveBjBill" />
</Form>
