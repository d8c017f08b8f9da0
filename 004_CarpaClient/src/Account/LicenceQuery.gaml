<Form>
  <HPanel Name="Hstype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Btype" />
  <XWSelectorEdit Name="Stock" />
  <DropDownEdit Name="softType" DataField="softType" />
  <Button Name="query" Text="doQuery" />
  <XWGrid Name="grid" />
  <Label Name="infoRed" />
  <Label Name="infoBlue" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="doMerge" />
  <Button Name="__button2" Text="doGenerate" />
  <Button Name="__button3" Text="doAccountMaintaince" />
</Form>
