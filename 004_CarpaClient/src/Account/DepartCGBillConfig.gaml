<Form>
  <CheckBoxList Name="billType1" />
  <CheckBoxList Name="billType2" />
  <Button Name="btnOK" Text="doConfirm" />
</Form>
