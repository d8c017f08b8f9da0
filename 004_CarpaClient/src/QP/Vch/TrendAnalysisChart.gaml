<Form>
  <Chart Name="chart" />
  <DropDownEdit Name="typeview" />
  <RadioButtonList Name="__radioButtonList1" />
  <DropDownEdit Name="factor" />
</Form>
