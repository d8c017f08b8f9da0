<Form>
  <Label Name="lblTitle" />
  <TextLabel Name="branch" />
  <TextLabel Name="atypename" DataField="atypename" />
  <TextLabel Name="currency" DataField="currency" />
  <HPanel Name="oPie" />
  <Chart Name="chart" />
  <HPanel Name="mPie" />
  <Chart Name="chart1" />
  <Chart Name="chart2" />
  <RadioButtonList Name="RadioChart" />
  <DropDownEdit Name="factor" />
</Form>
