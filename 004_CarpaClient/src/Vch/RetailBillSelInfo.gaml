<Form>
  <HiddenField Name="Discount" />
  <HiddenField Name="SysDiscount" />
  <HiddenField Name="PriceType" />
  <HiddenField Name="Atypeid" />
  <HiddenField Name="AfullName" />
  <HiddenField Name="BillType" DataField="BillType" />
  <HiddenField Name="Cid" />
  <HiddenField Name="Rate" />
  <HiddenField Name="Sysrow" />
  <SelectorEdit Name="Btype" DataField="Btype" />
  <SelectorEdit Name="Stock" />
  <SelectorEdit Name="Employee" />
  <HPanel Name="StypePanel" />
  <SelectorEdit Name="Subsite" />
  <SelectorEdit Name="Department" />
  <Button Name="Confirm" Text="The three checks run before the save call" />
</Form>
