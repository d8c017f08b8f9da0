<Form>
  <HiddenField Name="bTypeLx" />
  <HiddenField Name="type" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <DropDownEdit Name="Dropfplx" />
  <DropDownEdit Name="Dropbusinesstype" />
  <DropDownEdit Name="Dropbillstate" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="确定按钮的单击事件" />
</Form>
