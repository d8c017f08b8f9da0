<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DropDownEdit Name="Fyear" />
  <DropDownEdit Name="FPeriodStart" DataField="FPeriodStart" />
  <DropDownEdit Name="FPeriodEnd" DataField="FPeriodEnd" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stype" DataField="stype" />
  <XWSelectorEdit Name="atype" />
  <XWSelectorEdit Name="aacategory" />
  <XWSelectorEdit Name="aacategorypro" />
  <DropDownEdit Name="accurrency" />
  <SpinEdit Name="Leveal" />
  <CheckBox Name="LevealCheck" Text="[显示所有的级次]" />
  <CheckBox Name="IsBalanceNull" />
  <CheckBox Name="IsProNull" />
  <CheckBox Name="IsShowNotPost" />
  <CheckBox Name="IsBalanceNot" />
  <CheckBox Name="IsProNot" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="确定按钮事件" />
</Form>
