<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <XWSelectorEdit Name="SType" />
  <XWSelectorEdit Name="DType" />
  <XWSelectorEdit Name="outStock" />
  <XWSelectorEdit Name="inStock" />
  <CheckBox Name="ckCouponType1" />
  <CheckBox Name="ckCouponType2" />
  <CheckBox Name="ckCouponType3" />
  <XWSelectorEdit Name="CouponType" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
