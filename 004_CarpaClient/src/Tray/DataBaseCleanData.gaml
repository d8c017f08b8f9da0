<Form>
  <PageControl Name="pcMain" />
  <HiddenField Name="bflag" DataField="bflag" />
  <SpinEdit Name="SpHour" />
  <SpinEdit Name="SpMinute" />
  <SpinEdit Name="SpSecond" />
  <TextEdit Name="txtPain" />
  <DataGrid Name="gridata" />
  <Button Name="btnOk" Text="DoOK" />
  <CancelButton Name="__cancelButton1" Text="DoCancel" />
</Form>
