<Form>
  <NumberEdit Name="total" DataField="total" />
  <NumberEdit Name="total1" DataField="total1" />
  <NumberEdit Name="total2" DataField="total2" />
  <Button Name="__button1" Text="doOk" />
</Form>
