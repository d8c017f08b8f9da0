<Form>
  <HiddenField Name="vgid" DataField="vgid" />
  <HiddenField Name="pycode" />
  <HiddenField Name="fullname" DataField="fullname" />
  <TextEdit Name="search" DataField="search" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
