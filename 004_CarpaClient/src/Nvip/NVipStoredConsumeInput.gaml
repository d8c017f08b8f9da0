<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="JKStype" />
  <XWSelectorEdit Name="BillStype" />
  <XWSelectorEdit Name="VipCardCode" />
  <XWSelectorEdit Name="VipCardType" />
  <XWSelectorEdit Name="EType" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
