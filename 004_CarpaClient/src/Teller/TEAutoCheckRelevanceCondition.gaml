<Form>
  <CheckBox Name="CheckDate" />
  <CheckBox Name="CheckFsettleId" />
  <CheckBox Name="CheckFsettleNo" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
