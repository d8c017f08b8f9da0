<Form>
  <TextEdit Name="typeid" DataField="typeid" />
  <TextEdit Name="name" DataField="name" />
  <Button Name="__button1" Text="操作" />
</Form>
