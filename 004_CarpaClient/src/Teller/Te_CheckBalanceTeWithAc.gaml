<Form>
  <DropDownEdit Name="type" DataField="type" />
  <Button Name="__button1" Text="DoOk" />
</Form>
