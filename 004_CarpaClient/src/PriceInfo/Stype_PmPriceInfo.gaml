<Form>
  <HiddenField Name="DisplayZero" />
  <TextLabel Name="repLabel" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnImport" Text="doPmInfo" />
  <Button Name="__button1" Text="doSelSType" />
  <Button Name="btnCopy" Text="doCopySType" />
  <Button Name="__button2" Text="doFilterPType" />
  <Button Name="__button3" Text="doPTypeFilter" />
  <Button Name="btnZeroToggle" Text="btnZeroToggleClick" />
  <Button Name="__button4" Text="doGenPrice" />
  <Button Name="btnDeleteInof" Text="doDelete" />
  <Button Name="GeneratePriceBill" Text="doGeneratePriceBill" />
  <Button Name="btnDataImport" Text="doImport" />
  <TextLabel Name="usercode" DataField="usercode" />
  <TextLabel Name="fullnane" />
  <DropDownEdit Name="unittypeid" DataField="unittypeid" />
  <NumberEdit Name="edprebuyprice1" />
  <NumberEdit Name="edprebuyprice2" />
  <NumberEdit Name="edprebuyprice3" />
  <NumberEdit Name="edprebuyprice4" />
  <NumberEdit Name="edprebuyprice5" />
  <NumberEdit Name="edpresaleprice1" />
  <NumberEdit Name="edpresaleprice2" />
  <NumberEdit Name="edpresaleprice3" />
  <NumberEdit Name="edpresaleprice4" />
  <NumberEdit Name="edpresaleprice5" />
  <NumberEdit Name="edpresaleprice6" />
  <NumberEdit Name="edpresaleprice7" />
  <NumberEdit Name="edpresaleprice8" />
  <NumberEdit Name="edpresaleprice9" />
  <NumberEdit Name="edpresaleprice10" />
  <NumberEdit Name="recprice" DataField="recprice" />
  <NumberEdit Name="retailprice" DataField="retailprice" />
  <NumberEdit Name="topsaleprice" DataField="topsaleprice" />
  <NumberEdit Name="lowsaleprice" DataField="lowsaleprice" />
  <NumberEdit Name="topbuyprice" DataField="topbuyprice" />
  <HPanel Name="referpricey" />
  <NumberEdit Name="referprice" DataField="referprice" />
  <Button Name="savebtn" Text="doSave" />
</Form>
