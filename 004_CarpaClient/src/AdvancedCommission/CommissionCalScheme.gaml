<Form>
  <XWSelectorEdit Name="Scheme" />
  <XWSelectorEdit Name="SalePlan" />
  <HPanel Name="StypePanel" />
  <XWSelectorEdit Name="Stype" />
  <XWSelectorEdit Name="SaleTime" />
  <Button Name="__button1" Text="计算" />
</Form>
