<Form>
  <RadioButton Name="onlyIni" />
  <RadioButton Name="isDetail" />
  <RadioButton Name="isAccount" />
  <RadioButton Name="ptypeDetailShow1" />
  <RadioButton Name="ptypeDetailShow2" />
  <CheckBox Name="noarapbill" />
</Form>
