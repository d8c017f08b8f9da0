<Form>
  <HiddenField Name="Ascids" />
  <TextEdit Name="UserCode" />
  <TextEdit Name="FullName" />
  <Button Name="btnOK" Text="保存按钮点击时触发的事件" />
</Form>
