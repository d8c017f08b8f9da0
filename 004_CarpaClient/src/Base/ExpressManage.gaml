<Form>
  <Button Name="Query" Text="QueryData" />
  <VBlock Name="renderBlock" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="AddExpress" />
  <Button Name="EditExpress" Text="EditExpress" />
  <Button Name="__button2" Text="DeleteExpress" />
</Form>
