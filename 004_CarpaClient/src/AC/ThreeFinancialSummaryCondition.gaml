<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="stypeid" />
  <DropDownEdit Name="ddlReportName" />
  <DropDownEdit Name="ddlFyear" />
  <DropDownEdit Name="ddlFPeriod" />
  <CheckBox Name="ckShowStype" />
  <CheckBox Name="ckShowNoAccount" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="确定按钮的触发事件" />
</Form>
