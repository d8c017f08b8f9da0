<Form>
  <Chart Name="chart" />
  <XWSelectorEdit Name="stypeFullName" />
  <RadioButtonList Name="mode" />
  <NumberEdit Name="Top" />
</Form>
