<Form>
  <CheckBoxList Name="billType" />
  <Button Name="btnOK" Text="doConfirm" />
</Form>
