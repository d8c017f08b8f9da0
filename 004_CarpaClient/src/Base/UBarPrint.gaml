<Form>
  <HiddenField Name="ExpandInfo" />
  <HiddenField Name="HFdPrintNo" />
  <HiddenField Name="bartype" />
  <BarcodePrint Name="barcodePrint" />
  <XWGrid Name="grid">
    <TextColumn Name="__卍grid卍textColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="doSelectProduct" />
  <Button Name="__button2" Text="doPrintSet" />
  <Button Name="__button3" Text="doPrint" />
  <Button Name="__button4" Text="doDelete" />
  <Button Name="__button5" Text="doSetParameter" />
  <XWSelectorEdit Name="sPtype" />
  <Button Name="__button6" Text="ExportToExcel" />
  <TextEdit Name="StartPrintno" />
</Form>
