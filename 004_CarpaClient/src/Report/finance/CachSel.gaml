<Form>
  <Label Name="Lable" />
  <VPanel Name="DataPanel" />
  <DropDownEdit Name="BeginPeriod" />
  <DropDownEdit Name="EndPeriod" />
  <CheckBox Name="Chk" />
  <GraspOkButton Name="BtnOk" Text="确认" />
</Form>
