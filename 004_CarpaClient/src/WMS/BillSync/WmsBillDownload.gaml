<Form xmlns:cc="CarpaClient.Controls">
  <DateEdit Name="startdate" DataField="startdate" />
  <TimeEdit Name="starttime" />
  <DateEdit Name="enddate" DataField="enddate" />
  <TimeEdit Name="endtime" />
  <TextEdit Name="wmsbillcode" />
  <DropDownEdit Name="ddlBillType" />
  <DropDownEdit Name="ddlCreatenewBill" />
  <DropDownEdit Name="ddlBillState" />
  <Button Name="__button1" Text="查询订单" />
  <cc:RFGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </cc:RFGrid>
  <ReportAction Name="voucher" />
  <HSpacer Name="printPannel" />
  <Button Name="btnBatchDelBill" Text="DeleteBill" />
  <Button Name="btnDownloadBill" Text="导入订单" />
  <XWSelectorEdit Name="SType" />
  <XWSelectorEdit Name="DefualtEtype" />
  <Button Name="btnSaveBill" Text="生成到ERP" />
  <Button Name="btnViewBill" Text="查看订单" />
</Form>
