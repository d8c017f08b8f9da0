<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <TextEdit Name="txtGoodsNumber" />
  <TextEdit Name="txtSerial" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
  <CloseButton Name="btnClose" />
</Form>
