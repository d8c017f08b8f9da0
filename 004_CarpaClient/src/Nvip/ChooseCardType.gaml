<Form>
  <HiddenField Name="fullname" />
  <HiddenField Name="typeid" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="新增" />
  <Button Name="__button2" Text="doOK" />
</Form>
