<Form>
  <HiddenField Name="id" DataField="id" />
  <Button Name="__button1" Text="DoDel" />
</Form>
