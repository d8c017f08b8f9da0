<Form>
  <NumberEdit Name="teamno" DataField="teamno" />
  <RadioButton Name="line" />
  <RadioButton Name="bill" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
