<Form>
  <HiddenField Name="SerialCount" />
  <HiddenField Name="IfSerial" />
  <HiddenField Name="BillType" />
  <TextEdit Name="preSerial" />
  <TextEdit Name="extSerial" />
  <TextEdit Name="bgnSerial" />
  <NumberEdit Name="numSerial" />
  <CheckBox Name="stdLeng" />
  <FileUpload Name="SerialFile" />
  <Button Name="btnUpload" Text="doFileUpload" />
  <Button Name="btnHelp" Text="doShowHelp" />
  <Label Name="SerialNum" />
  <MemoEdit Name="MultText" />
  <RadioButtonList Name="RadioSelect" />
  <Button Name="DoConfirm" Text="doOk" />
</Form>
