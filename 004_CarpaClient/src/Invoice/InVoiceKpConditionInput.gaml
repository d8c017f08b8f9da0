<Form>
  <HiddenField Name="bTypeLx" />
  <HiddenField Name="type" DataField="type" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="ptype" DataField="ptype" />
  <DropDownEdit Name="ywtype" />
  <SelectorEdit Name="billtype" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="确定按钮的单击事件" />
</Form>
