<Form>
  <RadioButtonList Name="radbtnlist" />
  <CheckBox Name="sorttype" DataField="sorttype" />
  <CheckBox Name="showredbill" DataField="showredbill" />
  <Button Name="btnOk" Text="按单击“确定”关闭窗口" />
  <CloseButton Name="btnClose" />
</Form>
