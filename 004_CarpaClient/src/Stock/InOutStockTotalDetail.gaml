<Form xmlns:cc="CarpaClient.Controls">
  <TextLabel Name="initotalTxtLb" />
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="排序" />
  <Button Name="__button2" Text="显示单据" />
</Form>
