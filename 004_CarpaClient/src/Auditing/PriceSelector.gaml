<Form>
  <HiddenField Name="pricetypeid" DataField="pricetypeid" />
  <HiddenField Name="displayname" DataField="displayname" />
  <HiddenField Name="priceobj" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doSEL" />
</Form>
