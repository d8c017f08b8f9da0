<Form>
  <Label Name="stypefullname" />
  <XWGrid Name="grid" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text='Opens the filter dialog with OpenType "1"' />
  <Button Name="CouponTrace" Text="doCouponTrace" />
</Form>
