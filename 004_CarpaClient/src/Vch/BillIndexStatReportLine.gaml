<Form>
  <HiddenField Name="repname" DataField="repname" />
  <HiddenField Name="showItem" DataField="showItem" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="ShowDeatil" Text="doShowDeatil" />
</Form>
