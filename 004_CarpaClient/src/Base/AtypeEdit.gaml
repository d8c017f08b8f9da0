<Form>
  <HiddenField Name="edParId" />
  <HiddenField Name="edAction" />
  <HiddenField Name="flag" DataField="flag" />
  <TabPage Name="infoName" />
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <MemoEdit Name="edComment" />
  <VPanel Name="vpCostom" />
  <Button Name="btnOk" Text="点击确定按钮" />
</Form>
