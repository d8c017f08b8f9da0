<Form>
  <RadioButton Name="rad1" DataField="rad1" />
  <RadioButton Name="rad2" DataField="rad2" />
  <RadioButton Name="rad3" DataField="rad3" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
