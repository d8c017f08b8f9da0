<Form>
  <Chart Name="chart" />
</Form>
