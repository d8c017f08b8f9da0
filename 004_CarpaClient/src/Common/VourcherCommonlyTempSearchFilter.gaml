<Form>
  <TextEdit Name="BillCode" />
  <DropDownEdit Name="VGId" />
  <TextEdit Name="FComment" />
  <Button Name="btnOK" Text="doOK" />
  <CancelButton Name="btnCancel" />
</Form>
