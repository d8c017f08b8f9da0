<Form>
  <CheckBoxList Name="billType" DataField="billType" />
  <Button Name="btnOK" Text="doConfirm" />
</Form>
