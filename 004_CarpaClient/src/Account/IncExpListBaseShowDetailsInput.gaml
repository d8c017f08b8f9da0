<Form>
  <RadioButton Name="rdoAll" />
  <RadioButton Name="rdoSpecified" />
  <Button Name="btnOk" Text="确定按钮事件" />
</Form>
