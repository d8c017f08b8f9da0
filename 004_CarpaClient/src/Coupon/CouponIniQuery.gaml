<Form>
  <TextLabel Name="kfullnametext" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="QueryCoupon" />
  <Button Name="__button2" Text="doInput" />
  <Button Name="__button3" Text="DoModify" />
  <HiddenField Name="KType" />
  <HiddenField Name="SType" />
</Form>
