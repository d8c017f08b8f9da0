<Form>
  <HiddenField Name="billtype" DataField="billtype" />
  <HiddenField Name="oldbilltype" DataField="oldbilltype" />
  <HiddenField Name="ifaudit" DataField="ifaudit" />
  <DateEdit Name="startDate" DataField="startDate" />
  <DateEdit Name="endDate" DataField="endDate" />
  <DropDownEdit Name="orderState" DataField="orderState" />
  <DropDownEdit Name="auditState" />
  <CheckBox Name="IsUnDeposit" />
  <Button Name="btnQuery" Text="doQuery" />
  <HPanel Name="hpanel_0" />
  <XWSelectorEdit Name="stypeFullName" />
  <DateEdit Name="reachDate" DataField="reachDate" />
  <XWSelectorEdit Name="Denominated" />
  <XWSelectorEdit Name="ktypeFullName" />
  <HPanel Name="hpanel_1" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="btypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <DropDownEdit Name="Currency" />
  <HPanel Name="hpanel_2" />
  <TextEdit Name="billcode" DataField="billcode" />
  <TextEdit Name="Comment" />
  <TextEdit Name="Explain" />
  <XWSelectorEdit Name="areatypeid" DataField="areatypeid" />
  <XWSelectorEdit Name="checkeFullName" />
  <XWGrid Name="grid" />
  <Button Name="btnShowBill" Text="doShowBill" />
  <Button Name="btnConfirm" Text="doConfirm" />
</Form>
