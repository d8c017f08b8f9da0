<Form>
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="fullname" DataField="fullname" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
