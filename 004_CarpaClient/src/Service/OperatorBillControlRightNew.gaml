<Form>
  <HiddenField Name="etypeID" DataField="etypeID" />
  <HiddenField Name="etypeName" />
  <HiddenField Name="billInfo" />
  <HiddenField Name="userCode" />
  <XWSelectorEdit Name="etype" />
  <RadioButton Name="defaultRad" />
  <RadioButton Name="simpleRad" />
  <Button Name="limitCopy" Text="复制单据、表头、列配置" />
  <Button Name="__button1" Text="全部选择" />
  <Button Name="__button2" Text="设置极简模式" />
  <Button Name="__button3" Text="save" />
  <PageControl Name="billPageControl" />
  <DropDownEdit Name="ddl" />
  <PageControl Name="tab" />
  <TabPage Name="bill_Sale" />
  <Button Name="selloutBillBtn" Text="单据选项卡-具体单据事件" />
  <Button Name="__button4" Text="单据选项卡-具体单据事件" />
  <Button Name="__button5" Text="单据选项卡-具体单据事件" />
  <Button Name="__button6" Text="单据选项卡-具体单据事件" />
  <Button Name="__button7" Text="单据选项卡-具体单据事件" />
  <Button Name="__button8" Text="单据选项卡-具体单据事件" />
  <Button Name="__button9" Text="单据选项卡-具体单据事件" />
  <Button Name="__button10" Text="单据选项卡-具体单据事件" />
  <Button Name="__button11" Text="单据选项卡-具体单据事件" />
  <Button Name="__button12" Text="单据选项卡-具体单据事件" />
  <Button Name="__button13" Text="单据选项卡-具体单据事件" />
  <Button Name="__button14" Text="单据选项卡-具体单据事件" />
  <Button Name="__button15" Text="单据选项卡-具体单据事件" />
  <Button Name="__button16" Text="单据选项卡-具体单据事件" />
  <Button Name="__button17" Text="单据选项卡-具体单据事件" />
  <Button Name="__button18" Text="单据选项卡-具体单据事件" />
  <Button Name="__button19" Text="单据选项卡-具体单据事件" />
  <Button Name="__button20" Text="单据选项卡-具体单据事件" />
  <Button Name="__button21" Text="单据选项卡-具体单据事件" />
  <Button Name="__button22" Text="单据选项卡-具体单据事件" />
  <Button Name="__button23" Text="单据选项卡-具体单据事件" />
  <TabPage Name="bill_Buy" />
  <Button Name="buyOrderBillBtn" Text="单据选项卡-具体单据事件" />
  <Button Name="__button24" Text="单据选项卡-具体单据事件" />
  <Button Name="__button25" Text="单据选项卡-具体单据事件" />
  <Button Name="__button26" Text="单据选项卡-具体单据事件" />
  <Button Name="__button27" Text="单据选项卡-具体单据事件" />
  <Button Name="__button28" Text="单据选项卡-具体单据事件" />
  <Button Name="__button29" Text="单据选项卡-具体单据事件" />
  <Button Name="__button30" Text="单据选项卡-具体单据事件" />
  <Button Name="__button31" Text="单据选项卡-具体单据事件" />
  <Button Name="__button32" Text="单据选项卡-具体单据事件" />
  <Button Name="__button33" Text="单据选项卡-具体单据事件" />
  <Button Name="__button34" Text="单据选项卡-具体单据事件" />
  <Button Name="__button35" Text="单据选项卡-具体单据事件" />
  <Button Name="__button36" Text="单据选项卡-具体单据事件" />
  <TabPage Name="bill_Stock" />
  <Button Name="allotBillBtn" Text="单据选项卡-具体单据事件" />
  <Button Name="__button37" Text="单据选项卡-具体单据事件" />
  <Button Name="__button38" Text="单据选项卡-具体单据事件" />
  <Button Name="__button39" Text="单据选项卡-具体单据事件" />
  <Button Name="__button40" Text="单据选项卡-具体单据事件" />
  <Button Name="__button41" Text="单据选项卡-具体单据事件" />
  <Button Name="__button42" Text="单据选项卡-具体单据事件" />
  <Button Name="__button43" Text="单据选项卡-具体单据事件" />
  <Button Name="__button44" Text="单据选项卡-具体单据事件" />
  <Button Name="__button45" Text="单据选项卡-具体单据事件" />
  <Button Name="__button46" Text="单据选项卡-具体单据事件" />
  <Button Name="__button47" Text="单据选项卡-具体单据事件" />
  <Button Name="__button48" Text="单据选项卡-具体单据事件" />
  <Button Name="__button49" Text="单据选项卡-具体单据事件" />
  <Button Name="__button50" Text="单据选项卡-具体单据事件" />
  <Button Name="__button51" Text="单据选项卡-具体单据事件" />
  <Button Name="__button52" Text="单据选项卡-具体单据事件" />
  <Button Name="__button53" Text="单据选项卡-具体单据事件" />
  <Button Name="__button54" Text="单据选项卡-具体单据事件" />
  <Button Name="__button55" Text="单据选项卡-具体单据事件" />
  <Button Name="__button56" Text="单据选项卡-具体单据事件" />
  <Button Name="__button57" Text="单据选项卡-具体单据事件" />
  <Button Name="__button58" Text="单据选项卡-具体单据事件" />
  <Button Name="__button59" Text="单据选项卡-具体单据事件" />
  <Button Name="__button60" Text="单据选项卡-具体单据事件" />
  <Button Name="__button61" Text="单据选项卡-具体单据事件" />
  <Button Name="__button62" Text="单据选项卡-具体单据事件" />
  <TabPage Name="bill_Wx" />
  <Button Name="receiveBillBtn" Text="单据选项卡-具体单据事件" />
  <Button Name="__button63" Text="单据选项卡-具体单据事件" />
  <Button Name="__button64" Text="单据选项卡-具体单据事件" />
  <Button Name="__button65" Text="单据选项卡-具体单据事件" />
  <Button Name="__button66" Text="单据选项卡-具体单据事件" />
  <Button Name="__button67" Text="单据选项卡-具体单据事件" />
  <Button Name="__button68" Text="单据选项卡-具体单据事件" />
  <Button Name="__button69" Text="单据选项卡-具体单据事件" />
  <Button Name="__button70" Text="单据选项卡-具体单据事件" />
  <Button Name="__button71" Text="单据选项卡-具体单据事件" />
  <Button Name="__button72" Text="单据选项卡-具体单据事件" />
  <Button Name="__button73" Text="单据选项卡-具体单据事件" />
  <Button Name="__button74" Text="单据选项卡-具体单据事件" />
  <Button Name="wx177" Text="单据选项卡-具体单据事件" />
  <Button Name="__button75" Text="单据选项卡-具体单据事件" />
  <Button Name="__button76" Text="单据选项卡-具体单据事件" />
  <Button Name="__button77" Text="单据选项卡-具体单据事件" />
  <TabPage Name="bill_ArAp" />
  <Button Name="gatherAddBillBtn" Text="单据选项卡-具体单据事件" />
  <Button Name="__button78" Text="单据选项卡-具体单据事件" />
  <Button Name="__button79" Text="单据选项卡-具体单据事件" />
  <Button Name="__button80" Text="单据选项卡-具体单据事件" />
  <Button Name="__button81" Text="单据选项卡-具体单据事件" />
  <Button Name="__button82" Text="单据选项卡-具体单据事件" />
  <Button Name="__button83" Text="单据选项卡-具体单据事件" />
  <Button Name="__button84" Text="单据选项卡-具体单据事件" />
  <Button Name="__button85" Text="单据选项卡-具体单据事件" />
  <Button Name="__button86" Text="单据选项卡-具体单据事件" />
  <Button Name="__button87" Text="单据选项卡-具体单据事件" />
  <Button Name="__button88" Text="单据选项卡-具体单据事件" />
  <Button Name="__button89" Text="单据选项卡-具体单据事件" />
  <Button Name="__button90" Text="单据选项卡-具体单据事件" />
  <Button Name="__button91" Text="单据选项卡-具体单据事件" />
  <Button Name="__button92" Text="单据选项卡-具体单据事件" />
  <Button Name="__button93" Text="单据选项卡-具体单据事件" />
  <TabPage Name="bill_Account" />
  <Button Name="expenseBillBtn" Text="单据选项卡-具体单据事件" />
  <Button Name="__button94" Text="单据选项卡-具体单据事件" />
  <Button Name="__button95" Text="单据选项卡-具体单据事件" />
  <Button Name="__button96" Text="单据选项卡-具体单据事件" />
  <Button Name="__button97" Text="单据选项卡-具体单据事件" />
  <Button Name="__button98" Text="单据选项卡-具体单据事件" />
  <Button Name="__button99" Text="单据选项卡-具体单据事件" />
  <Button Name="__button100" Text="单据选项卡-具体单据事件" />
  <Button Name="__button101" Text="单据选项卡-具体单据事件" />
  <Button Name="__button102" Text="单据选项卡-具体单据事件" />
  <Button Name="__button103" Text="单据选项卡-具体单据事件" />
  <Button Name="__button104" Text="单据选项卡-具体单据事件" />
  <Button Name="__button105" Text="单据选项卡-具体单据事件" />
  <TabPage Name="bill_Member" />
  <Button Name="integral" Text="单据选项卡-具体单据事件" />
  <Button Name="__button106" Text="单据选项卡-具体单据事件" />
  <Button Name="__button107" Text="单据选项卡-具体单据事件" />
  <Button Name="__button108" Text="单据选项卡-具体单据事件" />
  <Button Name="__button109" Text="单据选项卡-具体单据事件" />
  <Button Name="__button110" Text="单据选项卡-具体单据事件" />
  <Button Name="__button111" Text="单据选项卡-具体单据事件" />
  <Button Name="__button112" Text="单据选项卡-具体单据事件" />
  <XWGrid Name="billHeadGrid">
    <MultiSelectColumn Name="__卍billHeadGrid卍multiSelectColumn1" />
  </XWGrid>
  <TabPage Name="billDetailPageControl" />
  <DropDownEdit Name="ddldetail" />
  <PageControl Name="tabdetail" />
  <TabPage Name="bill_Sale1" />
  <Button Name="selloutBillBtn1" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button113" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button114" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button115" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button116" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button117" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button118" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button119" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button120" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button121" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button122" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button123" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button124" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button125" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button126" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button127" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button128" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button129" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button130" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button131" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button132" Text="单据详细选项卡-具体单据事件" />
  <TabPage Name="bill_Buy1" />
  <Button Name="buyOrderBillBtn1" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button133" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button134" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button135" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button136" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button137" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button138" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button139" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button140" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button141" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button142" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button143" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button144" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button145" Text="单据详细选项卡-具体单据事件" />
  <TabPage Name="bill_Stock1" />
  <Button Name="allotBillBtn1" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button146" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button147" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button148" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button149" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button150" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button151" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button152" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button153" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button154" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button155" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button156" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button157" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button158" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button159" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button160" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button161" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button162" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button163" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button164" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button165" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button166" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button167" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button168" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button169" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button170" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button171" Text="单据详细选项卡-具体单据事件" />
  <TabPage Name="bill_Wx1" />
  <Button Name="receiveBillBtn1" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button172" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button173" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button174" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button175" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button176" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button177" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button178" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button179" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button180" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button181" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button182" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button183" Text="单据详细选项卡-具体单据事件" />
  <Button Name="wx1771" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button184" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button185" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button186" Text="单据详细选项卡-具体单据事件" />
  <TabPage Name="bill_ArAp1" />
  <Button Name="gatherAddBillBtn1" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button187" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button188" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button189" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button190" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button191" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button192" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button193" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button194" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button195" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button196" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button197" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button198" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button199" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button200" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button201" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button202" Text="单据详细选项卡-具体单据事件" />
  <TabPage Name="bill_Account1" />
  <Button Name="expenseBillBtn1" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button203" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button204" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button205" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button206" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button207" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button208" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button209" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button210" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button211" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button212" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button213" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button214" Text="单据详细选项卡-具体单据事件" />
  <TabPage Name="bill_Member1" />
  <Button Name="integral1" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button215" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button216" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button217" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button218" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button219" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button220" Text="单据详细选项卡-具体单据事件" />
  <Button Name="__button221" Text="单据详细选项卡-具体单据事件" />
  <XWGrid Name="grid">
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn1" />
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="readonly" />
  </XWGrid>
  <TabPage Name="reportPageControl" />
  <DropDownEdit Name="Reportddl" />
  <PageControl Name="reportTab" />
  <TabPage Name="report_Sale" />
  <Button Name="saleOrderBillReportBtn" Text="报表选项卡-具体报表事件" />
  <Button Name="saleOrderBillNotCompleteReportBtn" Text="报表选项卡-具体报表事件" />
  <Button Name="saleOrderBillAlarmReportBtn" Text="报表选项卡-具体报表事件" />
  <Button Name="saleOrderBillSumReportBtn" Text="报表选项卡-具体报表事件" />
  <Button Name="saleOrderBillGroupReportBtn" Text="报表选项卡-具体报表事件" />
  <Button Name="saleOrderBillBuyReportBtn" Text="报表选项卡-具体报表事件" />
  <Button Name="saleOrderReportBtn" Text="报表选项卡-具体报表事件" />
  <Button Name="__button222" Text="报表选项卡-具体报表事件" />
  <Button Name="__button223" Text="报表选项卡-具体报表事件" />
  <Button Name="__button224" Text="报表选项卡-具体报表事件" />
  <TabPage Name="report_Buy" />
  <Button Name="buyOrderBillReportBtn" Text="报表选项卡-具体报表事件" />
  <Button Name="NobuyOrderBillBtn" Text="报表选项卡-具体报表事件" />
  <Button Name="buyOrderBillAlarmReportBtn" Text="报表选项卡-具体报表事件" />
  <Button Name="buyOrderReportBtn" Text="报表选项卡-具体报表事件" />
  <Button Name="__button225" Text="报表选项卡-具体报表事件" />
  <Button Name="__button226" Text="报表选项卡-具体报表事件" />
  <TabPage Name="report_Stock" />
  <Button Name="stockStatusReportBtn" Text="报表选项卡-具体报表事件" />
  <Button Name="__button227" Text="报表选项卡-具体报表事件" />
  <TabPage Name="report_BillIndex" />
  <Button Name="draftListReportBtn" Text="报表选项卡-具体报表事件" />
  <Button Name="__button228" Text="报表选项卡-具体报表事件" />
  <TabPage Name="report_VoucherBill" />
  <Button Name="VoucherBillBtn" Text="报表选项卡-具体报表事件" />
  <Button Name="__button229" Text="报表选项卡-具体报表事件" />
  <XWGrid Name="reportGrid" />
</Form>
