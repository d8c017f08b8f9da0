<Form>
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="Stype" />
  <XWSelectorEdit Name="Btype" />
  <XWSelectorEdit Name="Lanvato" />
  <DropDownEdit Name="IsCredit" />
  <DropDownEdit Name="OperateSign" />
  <NumberEdit Name="Credit" />
  <Button Name="btnSaveExit" Text="保存" />
  <Button Name="btnSaveGoon" Text="保存" />
</Form>
