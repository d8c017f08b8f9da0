<Form>
  <DropDownEdit Name="PriceType" />
  <DropDownEdit Name="Operator" />
  <NumberEdit Name="Num" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOk" />
</Form>
