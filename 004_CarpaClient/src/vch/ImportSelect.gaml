<Form>
  <RadioButtonList Name="rblGridIndex" />
  <Button Name="btnOK" Text="Form上确定按钮改变事件" />
</Form>
