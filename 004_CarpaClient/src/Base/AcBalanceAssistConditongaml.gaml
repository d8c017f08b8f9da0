<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <SpinEdit Name="Leveal" />
  <CheckBox Name="LevealCheck" Text="CheckAll" />
  <DropDownEdit Name="FPeriodStar" />
  <DropDownEdit Name="FPeriodEnd" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="查询" />
</Form>
