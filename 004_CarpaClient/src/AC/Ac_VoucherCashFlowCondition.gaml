<Form>
  <HiddenField Name="stypeisvisible" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="stypeid" DataField="stypeid" />
  <DropDownEdit Name="Fyear" />
  <RadioButton Name="rdoTime" Text="按期选中切换" />
  <DropDownEdit Name="dropFrom" />
  <DropDownEdit Name="dropTo" />
  <RadioButton Name="rdoDate" Text="按日期选中切换" />
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <XWSelectorEdit Name="cid" />
  <RadioButton Name="rdoAlreadyAppoint" />
  <RadioButton Name="rdoNoAppoint" />
  <RadioButton Name="rdoAll" />
  <CheckBox Name="ckShowNotPost" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="确定 对条件的判断" />
</Form>
