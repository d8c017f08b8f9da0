<Form>
  <TextLabel Name="fperiod" />
  <TextLabel Name="date" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="BussinesDetailsList" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="连查事件" />
  <Button Name="__button2" Text="排序" />
</Form>
