<Form>
  <NumberEdit Name="qty" DataField="qty" />
  <Button Name="__button1" Text="Saves one opening quantity keyed by typeid and ktypeid" />
</Form>
