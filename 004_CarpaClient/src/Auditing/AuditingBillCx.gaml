<Form>
  <Label Name="time" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="进入所有单据的审核情况查询" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
