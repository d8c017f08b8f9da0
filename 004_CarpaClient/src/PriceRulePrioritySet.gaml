<Form>
  <HiddenField Name="Stypeid" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doTopLevel" />
  <Button Name="__button2" Text="doUpLevel" />
  <Button Name="__button3" Text="doDownLevel" />
  <Button Name="__button4" Text="doLowLevel" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="ChangeStype" Text="doChangeStype" />
  <Button Name="__button5" Text="doLoadRule" />
  <Button Name="__button6" Text="doLoadPrice" />
  <Button Name="__button7" Text="doSave" />
</Form>
