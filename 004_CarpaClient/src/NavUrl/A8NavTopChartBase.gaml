<Form>
  <Chart Name="chart" />
  <XWSelectorEdit Name="stypeFullName" />
  <DropDownEdit Name="totalType" />
  <RadioButtonList Name="mode" />
  <NumberEdit Name="Top" />
  <DropDownEdit Name="Dropsjfw" />
</Form>
