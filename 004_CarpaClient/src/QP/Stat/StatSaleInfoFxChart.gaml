<Form>
  <HPanel Name="oPie" />
  <Chart Name="chart" />
  <RadioButtonList Name="__radioButtonList1" />
  <DropDownEdit Name="factor" />
</Form>
