<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <RadioButtonList Name="isrelation" />
  <XWSelectorEdit Name="yapibtype" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="点击设置跳转相应应该类型页面" />
</Form>
