<Form>
  <CheckBoxList Name="billType1" />
  <CheckBoxList Name="billType2" />
  <CheckBoxList Name="billType3" />
  <CheckBoxList Name="billType4" />
  <Button Name="btnOK" Text="确定" />
</Form>
