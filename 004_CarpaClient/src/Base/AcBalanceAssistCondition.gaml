<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="Stype" />
  <XWSelectorEdit Name="AscIds" />
  <XWSelectorEdit Name="AscIdsDetail" />
  <DropDownEdit Name="ddCid" />
  <SpinEdit Name="Leveal" />
  <CheckBox Name="LevealCheck" Text="确定复选框置为不可用" />
  <DropDownEdit Name="Fyear" />
  <DropDownEdit Name="FPeriodStart" DataField="FPeriodStart" />
  <DropDownEdit Name="FPeriodEnd" DataField="FPeriodEnd" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="报表体统方法" />
</Form>
