<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <CloseButton Name="btnClose" />
</Form>
