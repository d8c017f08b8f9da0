<Form>
  <Chart Name="chart" />
  <DropDownEdit Name="totalType" />
  <RadioButtonList Name="__radioButtonList1" />
  <DropDownEdit Name="factor" />
  <Button Name="__button1" Text="数据刷新" />
</Form>
