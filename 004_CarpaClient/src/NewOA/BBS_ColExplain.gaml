<Form>
  <HiddenField Name="typeid" DataField="typeid" />
  <MemoEdit Name="menuDescrtion" />
  <Button Name="__button1" Text="Saves the typeid and description" />
</Form>
