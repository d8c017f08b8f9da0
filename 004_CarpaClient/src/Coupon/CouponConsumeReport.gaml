<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="consumeunit" />
  <XWSelectorEdit Name="consumestock" />
  <CheckBox Name="Coupondjq" />
  <CheckBox Name="Couponzkq" />
  <CheckBox Name="Coupondhq" />
  <SelectorEdit Name="sbillType" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
