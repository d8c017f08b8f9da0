<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <TimeEdit Name="StartTime" />
  <TimeEdit Name="EndTime" />
  <CheckBox Name="TimeEnable" Text="Unticking resets both times so stale values are not kept" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="ktypeFullName" />
  <XWSelectorEdit Name="posFullName" />
  <XWSelectorEdit Name="EFullName" />
  <XWSelectorEdit Name="ptypeFullName" />
  <XWSelectorEdit Name="vipFullName" />
  <XWSelectorEdit Name="btypeFullName" />
  <CheckBox Name="CheckRetail" />
  <CheckBox Name="CheckRetailBack" />
  <CheckBox Name="CheckPosBill" />
  <CheckBox Name="CheckPreMoney" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
