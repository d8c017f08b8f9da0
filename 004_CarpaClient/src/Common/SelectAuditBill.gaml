<Form>
  <HiddenField Name="hdnBillType" />
  <HiddenField Name="hdnBillStyle" />
  <HiddenField Name="hdnBtypeLx" />
  <HiddenField Name="IfCostPrice" />
  <HiddenField Name="BillType" />
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <Button Name="btnQuery" Text="查询" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stype" DataField="stype" />
  <XWSelectorEdit Name="stype2" />
  <XWSelectorEdit Name="ImportType" DataField="ImportType" />
  <HPanel Name="cidPanel" />
  <DropDownEdit Name="Currency" />
  <XWSelectorEdit Name="BSelector" />
  <HPanel Name="kdePanel" />
  <XWSelectorEdit Name="Department" />
  <HPanel Name="bbPanel" />
  <XWSelectorEdit Name="Checke" DataField="Checke" />
  <TextEdit Name="billcode" DataField="billcode" />
  <XWSelectorEdit Name="EtypeSelector" />
  <DropDownEdit Name="ChargeOffType" />
  <XWSelectorEdit Name="Denominated" />
  <TextEdit Name="FaPiaoCode" />
  <HPanel Name="RedwordPanel" />
  <RadioButtonList Name="NoRedword" />
  <XWGrid Name="grid">
    <Column DataField="totalinmoney" />
    <Column DataField="totalmoney" />
    <Column DataField="sftotalinmoney" />
    <Column DataField="btypeid" />
  </XWGrid>
  <Button Name="__button1" Text="单据确认" />
</Form>
