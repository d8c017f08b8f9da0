<Form>
  <HiddenField Name="BillID" />
  <HiddenField Name="BillType" />
  <HiddenField Name="State" />
  <HiddenField Name="Checke" />
  <Label Name="lblTitle" />
  <VPanel Name="Vheard" />
  <XWSelectorEdit Name="PriceBaseCode" />
  <XWSelectorEdit Name="PriceBaseName" />
  <DropDownEdit Name="Currency" />
  <XWSelectorEdit Name="Subsite" />
  <Image Name="ShowSubsite" />
  <DropDownEdit Name="billtype" DataField="billtype" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <HPanel Name="HCheckBox" />
  <CheckBox Name="MakeFreePrice" Text="freepriceChange" />
  <CheckBox Name="MakeUnitPrice" Text="unitpriceChange" />
  <CheckBox Name="MakeDiscountPrice" Text="discountpriceChange" />
  <CheckBox Name="MakeTaxPrice" Text="taxpriceChange" />
  <XWGrid Name="grid">
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn3" />
    <TextColumn Name="__卍grid卍textColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn5" />
    <RowDeleteColumn Name="__卍grid卍rowDeleteColumn1" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HPanel Name="contr" />
  <Button Name="btnNew" Text="Starts a new table" />
  <Button Name="btnLoad" Text="Loads the saved rows of the chosen table" />
  <Button Name="btnSave" Text="Saves the rows not saved yet" />
  <Button Name="btnEdit" Text="Saves the changes of the selected saved detail" />
  <Button Name="btnDelete" Text="Deletes the selected saved details of the table" />
  <Button Name="btnCheck" Text="Puts the selected details in force" />
  <Button Name="btnInvalid" Text="Takes the whole table out of force" />
  <Button Name="btnImport" Text="Brings in the rows that the import control left for this user" />
</Form>
