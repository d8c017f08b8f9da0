<Form>
  <HiddenField Name="BillTypeListName" />
  <HiddenField Name="BillTypeListType" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <SelectorEdit Name="billTypeName" />
  <DateEdit Name="tstartdate" />
  <DateEdit Name="tenddate" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="dealbtypeFullName" />
  <XWSelectorEdit Name="btypeFullName" />
  <XWSelectorEdit Name="dtypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <TextEdit Name="comment" />
  <CheckBox Name="showempty" Text="showemptyChange" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="确定" />
  <CloseButton Name="btnClose" />
</Form>
