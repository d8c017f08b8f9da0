<Form>
  <HiddenField Name="billtype" DataField="billtype" />
  <DateEdit Name="startDate" DataField="startDate" />
  <DateEdit Name="endDate" DataField="endDate" />
  <DropDownEdit Name="auditState" />
  <Button Name="btnQuery" Text="doQuery" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stype" DataField="stype" />
  <XWSelectorEdit Name="stype2" DataField="stype2" />
  <DropDownEdit Name="Currency" />
  <XWSelectorEdit Name="ImportType" DataField="ImportType" />
  <HPanel Name="CarPanel" />
  <XWSelectorEdit Name="edRAType" />
  <SelectorEdit Name="edPlatenumber" />
  <XWSelectorEdit Name="btypeFullName" />
  <XWSelectorEdit Name="Btype" />
  <XWSelectorEdit Name="etypeFullName" />
  <TextEdit Name="FaPiaoCode" />
  <XWSelectorEdit Name="Stock" />
  <XWSelectorEdit Name="Checke" DataField="Checke" />
  <DropDownEdit Name="ChargeOffType" />
  <XWSelectorEdit Name="Denominated" />
  <TextEdit Name="billcode" DataField="billcode" />
  <XWSelectorEdit Name="dtypeFullName" />
  <XWGrid Name="grid">
    <Column DataField="dealbtypeid" />
  </XWGrid>
  <Button Name="showLendBill" Text="doShowBill" />
  <Button Name="btnConfirm" Text="doConfirm" />
</Form>
