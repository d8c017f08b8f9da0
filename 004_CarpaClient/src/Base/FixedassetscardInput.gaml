<Form>
  <Label Name="lblReport" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="strStartDate" />
  <DateEdit Name="strEndDate" />
  <HPanel Name="opdate" />
  <DateEdit Name="opStartDate" />
  <DateEdit Name="opEndDate" />
  <VSpacer Name="vstype" />
  <HPanel Name="Hstype" />
  <XWSelectorEdit Name="stypeFullName" />
  <HPanel Name="Hdtype" />
  <XWSelectorEdit Name="dtypeFullName" />
  <XWSelectorEdit Name="cardids" />
  <XWSelectorEdit Name="categoryid" />
  <XWSelectorEdit Name="businesstypeid" />
  <CheckBox Name="assetsstate3" />
  <HPanel Name="iscreat" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
