<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <VPanel Name="ptypeselectedinfo" />
  <VPanel Name="ptypeinfo" />
  <CheckBox Name="fullnameCheck" />
  <TextEdit Name="edUserCode" />
  <CheckBox Name="usercodeCheck" />
  <TextEdit Name="edentrycode" />
  <CheckBox Name="entrycodeCheck" />
  <DropDownEdit Name="uploadState" />
  <CheckBox Name="uploadStateCheck" />
  <XWSelectorEdit Name="freeitem" />
  <CheckBox Name="freeitemCheck" />
  <Button Name="__button1" Text="Wired to __button1 in the form designer" />
  <Button Name="defaultScheme" />
  <Button Name="__button2" Text="doCancel" />
  <Button Name="__button3" Text="Query runs by confirming the form through DoOk" />
</Form>
