<Form>
  <TextEdit Name="userCode" />
  <TextEdit Name="fullName" />
  <Button Name="__button1" Text="确认按钮事件" />
</Form>
