<Form>
  <Label Name="lblTitle" />
  <HiddenField Name="UserCode" />
  <HiddenField Name="CouponType" />
  <HiddenField Name="CouponId" />
  <HiddenField Name="KtypeId" />
  <HiddenField Name="StypeId" />
  <TextLabel Name="FullName" />
  <TextLabel Name="CouponTypeName" />
  <NumberEdit Name="Qty" />
  <NumberEdit Name="OutQty" />
  <XWGrid Name="Grid" />
  <Button Name="Add" Text="DoAdd" />
  <Button Name="Modify" Text="DoModify" />
  <Button Name="Delete" Text="DoDelete" />
</Form>
