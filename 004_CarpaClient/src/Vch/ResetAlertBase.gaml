<Form>
  <HiddenField Name="type" DataField="type" />
  <HiddenField Name="bTypeLx" />
  <XWSelectorEdit Name="ktypeid" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeid" DataField="stypeid" />
  <XWSelectorEdit Name="btypeid" />
  <XWSelectorEdit Name="etypeid" />
  <DateEdit Name="dateTitle" />
  <Button Name="__button1" Text="doConfirm" />
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
    <Column DataField="reachqty" />
    <Column DataField="dealbtypeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="DelayAlert" Text="延期报警" />
  <Button Name="CancelAlert" Text="取消报警" />
  <Button Name="ResetAlert" Text="恢复报警" />
  <Button Name="__button2" Text="查看" />
</Form>
