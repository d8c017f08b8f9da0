<Form>
  <Label Name="lblTitle" />
  <Label Name="DisArApAndGoods" />
  <GraspDateEdit Name="VchDate" />
  <GraspTextEdit Name="BillNumber" />
  <HPanel Name="TopPane1" />
  <GraspXWSelectorEdit Name="Btype" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspXWSelectorEdit Name="Dtype" />
  <GraspDateEdit Name="PayDate" />
  <GraspTextEdit Name="InvoiceNumber" />
  <GraspDropDownEdit Name="InvoiceType" />
  <AlsaLixageButton Name="BtypeDetail" />
  <AlsaLixageButton Name="EmployDetail" />
  <HPanel Name="TopPane2" />
  <GraspTextEdit Name="Summary" />
  <GraspXWSelectorEdit Name="Mtype" />
  <GraspDropDownEdit Name="InvoiceMode" />
  <VBlock Name="GridPanel" />
  <GraspGrid Name="Grid">
    <Column DataField="curtotal" />
    <Column DataField="finnototal" />
  </GraspGrid>
  <HBlock Name="ShippingPanel" />
  <HPanel Name="ProcessingFeePanel" />
  <GraspNumberEdit Name="ProcessingFeeTotal" />
  <GraspButton Name="ProcessingFeeAutoAllot" Text="计费自动分配" />
  <HLine Name="Line" />
  <HBlock Name="BottomPanel" />
  <HPanel Name="AuditPanel" />
  <GraspButton Name="SelectDD" Text="显示原始单据的对话框" />
  <GraspButton Name="DeleteBtn" Text="DoDelete" />
  <GraspButton Name="BillHelp" />
  <GraspXWPrintButton Name="XWPrint" />
  <ReportAction Name="PrintReport" />
  <GraspCancelButton Name="Quit" />
</Form>
