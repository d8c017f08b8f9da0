<Form>
  <HiddenField Name="etypeID" DataField="etypeID" />
  <HiddenField Name="billInfo" />
  <PageControl Name="__pageControl1" />
  <DropDownEdit Name="ddl" />
  <PageControl Name="tab" />
  <TabPage Name="bill_Sale" />
  <Button Name="selloutBillBtn" Text="changeBill" />
  <Button Name="__button1" Text="changeBill" />
  <Button Name="__button2" Text="changeBill" />
  <Button Name="__button3" Text="changeBill" />
  <Button Name="__button4" Text="changeBill" />
  <Button Name="__button5" Text="changeBill" />
  <Button Name="__button6" Text="changeBill" />
  <Button Name="__button7" Text="changeBill" />
  <Button Name="__button8" Text="changeBill" />
  <Button Name="__button9" Text="changeBill" />
  <Button Name="__button10" Text="changeBill" />
  <Button Name="__button11" Text="changeBill" />
  <Button Name="__button12" Text="changeBill" />
  <Button Name="__button13" Text="changeBill" />
  <Button Name="__button14" Text="changeBill" />
  <Button Name="__button15" Text="changeBill" />
  <Button Name="__button16" Text="changeBill" />
  <Button Name="__button17" Text="changeBill" />
  <Button Name="__button18" Text="changeBill" />
  <Button Name="__button19" Text="changeBill" />
  <Button Name="__button20" Text="changeBill" />
  <TabPage Name="bill_Buy" />
  <Button Name="buyOrderBillBtn" Text="changeBill" />
  <Button Name="__button21" Text="changeBill" />
  <Button Name="__button22" Text="changeBill" />
  <Button Name="__button23" Text="changeBill" />
  <Button Name="__button24" Text="changeBill" />
  <Button Name="__button25" Text="changeBill" />
  <Button Name="__button26" Text="changeBill" />
  <Button Name="__button27" Text="changeBill" />
  <Button Name="__button28" Text="changeBill" />
  <Button Name="__button29" Text="changeBill" />
  <Button Name="__button30" Text="changeBill" />
  <Button Name="__button31" Text="changeBill" />
  <TabPage Name="bill_Stock" />
  <Button Name="allotBillBtn" Text="changeBill" />
  <Button Name="__button32" Text="changeBill" />
  <Button Name="__button33" Text="changeBill" />
  <Button Name="__button34" Text="changeBill" />
  <Button Name="__button35" Text="changeBill" />
  <Button Name="__button36" Text="changeBill" />
  <Button Name="__button37" Text="changeBill" />
  <Button Name="__button38" Text="changeBill" />
  <Button Name="__button39" Text="changeBill" />
  <Button Name="__button40" Text="changeBill" />
  <Button Name="__button41" Text="changeBill" />
  <Button Name="__button42" Text="changeBill" />
  <Button Name="__button43" Text="changeBill" />
  <Button Name="__button44" Text="changeBill" />
  <TabPage Name="bill_Wx" />
  <Button Name="receiveBillBtn" Text="changeBill" />
  <Button Name="__button45" Text="changeBill" />
  <Button Name="__button46" Text="changeBill" />
  <Button Name="__button47" Text="changeBill" />
  <Button Name="__button48" Text="changeBill" />
  <Button Name="__button49" Text="changeBill" />
  <Button Name="__button50" Text="changeBill" />
  <Button Name="__button51" Text="changeBill" />
  <Button Name="__button52" Text="changeBill" />
  <Button Name="__button53" Text="changeBill" />
  <Button Name="__button54" Text="changeBill" />
  <Button Name="__button55" Text="changeBill" />
  <Button Name="__button56" Text="changeBill" />
  <Button Name="wx177" Text="changeBill" />
  <Button Name="__button57" Text="changeBill" />
  <Button Name="__button58" Text="changeBill" />
  <Button Name="__button59" Text="changeBill" />
  <TabPage Name="bill_ArAp" />
  <Button Name="gatherAddBillBtn" Text="changeBill" />
  <Button Name="__button60" Text="changeBill" />
  <Button Name="__button61" Text="changeBill" />
  <Button Name="__button62" Text="changeBill" />
  <Button Name="__button63" Text="changeBill" />
  <Button Name="__button64" Text="changeBill" />
  <Button Name="__button65" Text="changeBill" />
  <Button Name="__button66" Text="changeBill" />
  <TabPage Name="bill_Account" />
  <Button Name="expenseBillBtn" Text="changeBill" />
  <Button Name="__button67" Text="changeBill" />
  <Button Name="__button68" Text="changeBill" />
  <Button Name="__button69" Text="changeBill" />
  <Button Name="__button70" Text="changeBill" />
  <Button Name="__button71" Text="changeBill" />
  <Button Name="__button72" Text="changeBill" />
  <Button Name="__button73" Text="changeBill" />
  <Button Name="__button74" Text="changeBill" />
  <Button Name="__button75" Text="changeBill" />
  <Button Name="__button76" Text="changeBill" />
  <TabPage Name="bill_Member" />
  <Button Name="integral" Text="changeBill" />
  <XWGrid Name="grid">
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn1" />
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="readonly" />
    <Column DataField="checked" />
  </XWGrid>
  <DropDownEdit Name="Reportddl" />
  <PageControl Name="reportTab" />
  <TabPage Name="report_Sale" />
  <Button Name="saleOrderReportBtn" Text="changeReport" />
  <Button Name="__button77" Text="changeReport" />
  <Button Name="__button78" Text="changeReport" />
  <Button Name="__button79" Text="changeReport" />
  <TabPage Name="report_Buy" />
  <Button Name="buyOrderReportBtn" Text="changeReport" />
  <Button Name="__button80" Text="changeReport" />
  <Button Name="__button81" Text="changeReport" />
  <TabPage Name="report_Stock" />
  <Button Name="stockStatusReportBtn" Text="changeReport" />
  <Button Name="__button82" Text="changeReport" />
  <TabPage Name="report_BillIndex" />
  <Button Name="draftListReportBtn" Text="changeReport" />
  <Button Name="__button83" Text="changeReport" />
  <TabPage Name="report_VoucherBill" />
  <Button Name="VoucherBillBtn" Text="changeReport" />
  <Button Name="__button84" Text="changeReport" />
  <XWGrid Name="reportGrid" />
  <Button Name="__button85" Text="save" />
</Form>
