<Form>
  <Label Name="DateLable" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnConfig" Text="doInput" />
  <Button Name="btnLine" Text="去往交易往来" />
  <Label Name="lblshowmessage" />
</Form>
