<Form>
  <HiddenField Name="typeid" />
  <HiddenField Name="intvalue" />
  <RadioButton Name="id0" />
  <RadioButton Name="id1" />
  <Button Name="btnOK" Text="按单击“确定”关闭窗口" />
</Form>
