<Form>
  <Label Name="lblTitle" />
  <HPanel Name="oPie" />
  <Chart Name="chart" />
  <HPanel Name="mPie" />
  <Chart Name="chart1" />
  <Chart Name="chart2" />
  <RadioButtonList Name="RadioChart" />
  <DropDownEdit Name="factor" />
</Form>
