<Form>
  <HiddenField Name="associate" />
  <HiddenField Name="preprice" DataField="preprice" />
  <HiddenField Name="x" />
  <BarcodePrint Name="barcodePrint" />
  <HiddenField Name="stype" DataField="stype" />
  <HiddenField Name="stock" />
  <HPanel Name="stypePanel" />
  <TextLabel Name="stypename" />
  <DropDownEdit Name="barcode" />
  <Label Name="lipslable" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
    <TextColumn Name="__卍grid卍textColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
    <Column DataField="printbarcode" />
    <SelectorColumn DataField="prickle" />
    <XWSelectorColumn DataField="ktypeid" />
  </XWGrid>
  <VPanel Name="btnVpanel" />
  <Button Name="query" Text="doStypeSelect" />
  <Button Name="__button1" Text="Adds the picked products to the grid" />
  <Button Name="__button2" Text="Same as doSelectProduct" />
  <Button Name="__button3" Text="Applies default unit" />
  <Button Name="__button4" Text="Loads the label data into the printer before opening its settings" />
  <Button Name="btnprint" Text="doPrint" />
  <Button Name="__button5" Text="doDelete" />
  <Button Name="__button6" Text="doRefresh" />
  <Button Name="__button7" Text="Keeps only rows whose barcode is non-blank after trimming" />
  <CheckBox Name="makeupBarCodeSkip" Text="Adds or removes the order number suffix on every row that has a barcode when the" />
</Form>
