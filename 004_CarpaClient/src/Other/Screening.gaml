<Form>
  <DropDownEdit Name="Columns" />
  <HPanel Name="PValue" />
  <TextEdit Name="Value" />
  <HPanel Name="PNumber" />
  <NumberEdit Name="NumberValue1" />
  <NumberEdit Name="NumberValue2" />
  <HPanel Name="PDate" />
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <HPanel Name="PEnum" />
  <DropDownEdit Name="EnumValue" />
  <HPanel Name="PBool" />
  <CheckBox Name="TrueCheck" />
  <HPanel Name="PDateTime" />
  <DateEdit Name="StartDateTime" />
  <TimeEdit Name="StartTime" />
  <DateEdit Name="EndDateTime" />
  <TimeEdit Name="EndTime" />
  <Button Name="btnOk" Text="确定" />
</Form>
