<Form>
  <HiddenField Name="ifcostlimit" />
  <TextLabel Name="ptypefullname" DataField="ptypefullname" />
  <XWGrid Name="grid" />
  <Label Name="billtypesname" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnPre" Text="选择商品" />
</Form>
