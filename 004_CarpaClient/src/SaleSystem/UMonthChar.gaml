<Form>
  <Chart Name="chart" />
  <RadioButtonList Name="__radioButtonList1" />
  <Button Name="__button1" Text="DoSaveAs" />
</Form>
