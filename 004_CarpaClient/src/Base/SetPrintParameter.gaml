<Form>
  <TextEdit Name="txtPeiceType" />
  <SelectorEdit Name="sePriceType" />
  <TextEdit Name="txtPeiceType2" />
  <SelectorEdit Name="sePriceType2" DataField="sePriceType2" />
  <NumberEdit Name="txtPrintNo" />
  <CheckBox Name="IsPrintNo" Text="chkClick" />
  <Label Name="labIsPrintNo" />
  <TextEdit Name="StartPrintno" />
  <Button Name="__button1" Text="doOk" />
</Form>
