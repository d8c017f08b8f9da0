<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <CheckBox Name="Coupondjq" />
  <CheckBox Name="Couponzkq" />
  <CheckBox Name="Coupondhq" />
  <XWSelectorEdit Name="CouponName" />
  <TextEdit Name="CouponCode" />
  <CheckBox Name="zk" />
  <CheckBox Name="ck" />
  <CheckBox Name="stypeck" />
  <CheckBox Name="xf" />
  <CheckBox Name="xfhc" />
  <CheckBox Name="xfth" />
  <RadioButton Name="Yes" />
  <RadioButton Name="NO" />
  <RadioButton Name="All" />
  <CheckBox Name="iniconpon" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
