<Form>
  <Label Name="typePath" />
  <DropDownEdit Name="StockName" />
  <TextEdit Name="edUsercode" DataField="edUsercode" />
  <TextEdit Name="edfullname" DataField="edfullname" />
  <CheckBox Name="showNumnotmatch" DataField="showNumnotmatch" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="btnHStockSync" Text="HStockSync" />
  <Button Name="btnSerialSync" Text="SerialSync" />
  <Button Name="__button1" Text="doQueryCond" />
</Form>
