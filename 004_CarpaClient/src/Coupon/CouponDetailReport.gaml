<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="Stock" />
  <CheckBox Name="djq" />
  <CheckBox Name="zkq" />
  <CheckBox Name="dhq" />
  <XWSelectorEdit Name="CouponName" />
  <TextEdit Name="CouponUserCode" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text='When OpenType is "1"' />
</Form>
