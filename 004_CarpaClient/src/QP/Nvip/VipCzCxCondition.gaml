<Form>
  <HiddenField Name="IsAddValues" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="vktypeFullName" />
  <XWSelectorEdit Name="vipcardtypename" />
  <XWSelectorEdit Name="billTypeName" />
  <XWSelectorEdit Name="etypeFullName" />
  <DropDownEdit Name="VipType" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
