<Form>
  <TextLabel Name="stype" />
  <TextLabel Name="stock" />
  <TextLabel Name="ptype" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doShowBill" />
</Form>
