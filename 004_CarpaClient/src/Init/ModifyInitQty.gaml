<Form>
  <NumberEdit Name="Qty" DataField="Qty" />
  <NumberEdit Name="Price" />
  <NumberEdit Name="Total" />
  <NumberEdit Name="PgQty" />
  <GraspButton Name="AuxiliaryQty" Text="按钮箱规信息查看" />
  <GraspButton Name="DetailCode" Text="库存类型详细信息" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
</Form>
