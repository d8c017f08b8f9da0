<Form>
  <RadioButton Name="all" />
  <RadioButton Name="pos" />
  <OkButton Name="btnOk" />
</Form>
