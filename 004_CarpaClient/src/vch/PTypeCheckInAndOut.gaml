<Form>
  <MediaPlayer Name="ErrorSound" />
  <RadioButtonList Name="rblCheckType" />
  <Label Name="lbDate" />
  <Label Name="lbOperator" />
  <CheckBox Name="CbUnique" Text="OnCbUnique" />
  <NumberEdit Name="EntryCodeQty" />
  <TextEdit Name="EntryCode" />
  <XWGrid Name="gridLeft" />
  <XWGrid Name="gridRight" />
  <Button Name="btnSave" Text="doSave" />
</Form>
