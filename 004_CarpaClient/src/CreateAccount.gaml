<Form>
  <GraspTextEdit Name="AccountName" DataField="AccountName" />
  <GraspTextEdit Name="dbName" />
  <DropDownEdit Name="Trade" />
  <CheckBox Name="Finance" />
  <VSpacer Name="Spacer" />
  <GraspButton Name="OK" Text="确定按钮单击" />
  <GraspButton Name="Cancel" Text="取消按钮单击" />
</Form>
