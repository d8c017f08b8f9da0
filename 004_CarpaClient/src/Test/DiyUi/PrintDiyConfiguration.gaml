<Form>
  <XWGrid Name="diygrid" />
  <Label Name="counttotal" />
  <Label Name="pricetotal" />
  <TextLabel Name="checke" />
  <TextLabel Name="efullname" />
  <TextLabel Name="comment" />
  <Label Name="IndexOrderId" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="printdiyconfiguration" />
  <CloseButton Name="closebtn" />
</Form>
