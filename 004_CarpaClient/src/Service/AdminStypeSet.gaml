<Form>
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="edParId" />
  <HiddenField Name="edAction" />
  <TabPage Name="calcSet" />
  <VPanel Name="calcInfo" />
  <TextEdit Name="calcFullName" />
  <DropDownEdit Name="calcMode" />
  <DropDownEdit Name="accountUnit" />
  <Button Name="btnOk" Text="保存并推出" />
</Form>
