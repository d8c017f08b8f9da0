<Form>
  <HiddenField Name="hdnBillType" />
  <HiddenField Name="hdnBillStyle" />
  <HiddenField Name="hdnBtypeLx" />
  <HiddenField Name="IfCostPrice" />
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <DropDownEdit Name="DropDownBilType" />
  <DropDownEdit Name="auditState" />
  <Button Name="btnQuery" Text="查询" />
  <XWSelectorEdit Name="stype" />
  <XWSelectorEdit Name="BSelector" />
  <XWSelectorEdit Name="edRAType" />
  <TextEdit Name="billcode" DataField="billcode" />
  <XWGrid Name="grid" />
  <Button Name="showBill" Text="查看联查" />
  <Button Name="__button1" Text="确定按钮" />
</Form>
