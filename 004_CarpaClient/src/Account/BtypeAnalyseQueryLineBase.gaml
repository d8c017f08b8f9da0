<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Label Name="lblshowmessage" />
</Form>
