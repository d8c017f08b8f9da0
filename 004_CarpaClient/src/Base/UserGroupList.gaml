<Form>
  <HiddenField Name="enableEdit" />
  <XWGrid Name="gridGroup" />
  <XWGrid Name="gridUser" />
  <ReportAction Name="report" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAddGroup" Text="doAddGroup" />
  <Button Name="btnEditGroup" Text="doEditGroup" />
  <Button Name="btnDeleteGroup" Text="doDeleteGroup" />
  <Button Name="btnSetLimit" Text="doSetLimited" />
  <Button Name="btnRangeSetLimit" Text="doRangeSetLimited" />
  <Button Name="btnAddUser" Text="doAddUser" />
  <Button Name="btnDeleteUser" Text="doDeleteUser" />
</Form>
