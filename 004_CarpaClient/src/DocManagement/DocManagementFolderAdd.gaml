<Form>
  <TextEdit Name="name" />
  <Button Name="__button1" Text="doAdd" />
</Form>
