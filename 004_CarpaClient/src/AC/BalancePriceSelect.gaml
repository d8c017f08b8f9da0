<Form>
  <NumberEdit Name="original" DataField="original" />
  <NumberEdit Name="exchangerate" DataField="exchangerate" />
  <NumberEdit Name="standard" DataField="standard" />
  <Label Name="Fdc" />
  <Button Name="Confirm" Text="doConfirm" />
</Form>
