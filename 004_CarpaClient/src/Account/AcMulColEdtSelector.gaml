<Form>
  <HiddenField Name="fullname" DataField="fullname" />
  <HiddenField Name="usercode" DataField="usercode" />
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="fdc" DataField="fdc" />
  <Label Name="title" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doRowDoubleClick" />
</Form>
