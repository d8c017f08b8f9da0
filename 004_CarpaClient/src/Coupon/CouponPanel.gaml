<Form>
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="BillType" />
  <TextLabel Name="CouponPfullname" />
  <Label Name="CouponCount" />
  <XWGrid Name="CouponGrid" />
  <Button Name="MultInputCoupon" Text="DoMultInputCoupon" />
  <Button Name="DeletAllCoupon" Text="删除表格中整行的优惠券编码" />
</Form>
