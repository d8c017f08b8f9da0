<Form>
  <HiddenField Name="bTypeLx" />
  <Label Name="lblReport" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="HSType" />
  <XWSelectorEdit Name="ptypecategory" />
  <XWSelectorEdit Name="ptypeFullName" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
