<Form>
  <TextEdit Name="merchantname" />
  <DropDownEdit Name="pricelevel" />
  <Button Name="__button1" Text="确定按钮事件" />
</Form>
