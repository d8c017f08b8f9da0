<Form>
  <Label Name="lblReport" />
  <XWGrid Name="grid">
    <TextColumn Name="__卍grid卍textColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="doAllSelect" />
  <Button Name="__button2" Text="doAllReturnSelect" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button3" Text="审核查询" />
  <Button Name="__button4" Text="显示制单窗口" />
  <Button Name="__button5" Text="doCopy" />
  <Button Name="__button6" Text="批量删除" />
  <Button Name="__button7" Text="批量审核" />
  <Button Name="__button8" Text="doAllReturnCheck" />
  <Button Name="__button9" Text="批量作废" />
  <Button Name="__button10" Text="doDeleteAllInvaild" />
</Form>
