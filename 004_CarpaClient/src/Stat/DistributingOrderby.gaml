<Form>
  <RadioButtonList Name="radioOrderby" />
  <Button Name="btnOK" Text="doConfirm" />
</Form>
