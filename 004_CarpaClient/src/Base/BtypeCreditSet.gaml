<Form>
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="Stype" />
  <XWSelectorEdit Name="Btype" />
  <DropDownEdit Name="iscredit" />
  <DropDownEdit Name="OperateSign" />
  <NumberEdit Name="credit" DataField="credit" />
  <Button Name="btnSaveExit" Text="doSaveExit" />
  <Button Name="btnSaveGoon" Text="Same checks and save as doSaveExit" />
</Form>
