<Form>
  <RadioButton Name="week" DataField="week" />
  <RadioButton Name="month" DataField="month" />
  <RadioButton Name="seasion" DataField="seasion" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
