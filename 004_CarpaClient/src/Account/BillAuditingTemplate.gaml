<Form>
  <HiddenField Name="UserStypeid" />
  <HiddenField Name="UserStypeFullName" />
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
  <TabPage Name="bill_Buy" />
  <Button Name="buyBillBtn" Text="changeBill" />
  <Button Name="__button13" Text="changeBill" />
  <Button Name="__button14" Text="changeBill" />
  <Button Name="__button15" Text="changeBill" />
  <Button Name="__button16" Text="changeBill" />
  <Button Name="__button17" Text="changeBill" />
  <Button Name="__button18" Text="changeBill" />
  <Button Name="__button19" Text="changeBill" />
  <Button Name="__button20" Text="changeBill" />
  <Button Name="__button21" Text="changeBill" />
  <TabPage Name="bill_Stock" />
  <Button Name="moveBillBtn" Text="changeBill" />
  <Button Name="__button22" Text="changeBill" />
  <Button Name="__button23" Text="changeBill" />
  <Button Name="__button24" Text="changeBill" />
  <Button Name="__button25" Text="changeBill" />
  <Button Name="__button26" Text="changeBill" />
  <Button Name="__button27" Text="changeBill" />
  <Button Name="__button28" Text="changeBill" />
  <Button Name="__button29" Text="changeBill" />
  <TabPage Name="bill_Wx" />
  <Button Name="repairBillBtn" Text="changeBill" />
  <Button Name="__button30" Text="changeBill" />
  <Button Name="__button31" Text="changeBill" />
  <Button Name="__button32" Text="changeBill" />
  <Button Name="__button33" Text="changeBill" />
  <Button Name="__button34" Text="changeBill" />
  <Button Name="__button35" Text="changeBill" />
  <TabPage Name="bill_ArAp" />
  <Button Name="gatherAddBillBtn" Text="changeBill" />
  <Button Name="__button36" Text="changeBill" />
  <Button Name="__button37" Text="changeBill" />
  <Button Name="__button38" Text="changeBill" />
  <Button Name="__button39" Text="changeBill" />
  <Button Name="__button40" Text="changeBill" />
  <Button Name="__button41" Text="changeBill" />
  <Button Name="__button42" Text="changeBill" />
  <Button Name="__button43" Text="changeBill" />
  <Button Name="__button44" Text="changeBill" />
  <Button Name="__button45" Text="changeBill" />
  <Button Name="__button46" Text="changeBill" />
  <Button Name="__button47" Text="changeBill" />
  <Button Name="__button48" Text="changeBill" />
  <Button Name="__button49" Text="changeBill" />
  <TabPage Name="bill_Account" />
  <Button Name="expenseBillBtn" Text="changeBill" />
  <Button Name="__button50" Text="changeBill" />
  <Button Name="__button51" Text="changeBill" />
  <Button Name="__button52" Text="changeBill" />
  <Button Name="__button53" Text="changeBill" />
  <Button Name="__button54" Text="changeBill" />
  <Button Name="__button55" Text="changeBill" />
  <Button Name="__button56" Text="changeBill" />
  <Button Name="__button57" Text="changeBill" />
  <Button Name="cbtjbtn" Text="changeBill" />
  <Button Name="__button58" Text="changeBill" />
  <Button Name="__button59" Text="changeBill" />
  <Button Name="__button60" Text="changeBill" />
  <Button Name="__button61" Text="changeBill" />
  <Button Name="__button62" Text="changeBill" />
  <TabPage Name="bill_vip" />
  <Button Name="czBillBtn" Text="changeBill" />
  <Button Name="__button63" Text="changeBill" />
  <Button Name="__button64" Text="changeBill" />
  <Button Name="__button65" Text="changeBill" />
  <Button Name="__button66" Text="changeBill" />
  <Button Name="__button67" Text="changeBill" />
  <TabPage Name="bill_ac" />
  <Button Name="acbillbtn" Text="changeBill" />
  <Button Name="__button68" Text="changeBill" />
  <Button Name="__button69" Text="changeBill" />
  <Button Name="__button70" Text="changeBill" />
  <Button Name="__button71" Text="changeBill" />
  <Button Name="__button72" Text="changeBill" />
  <TabPage Name="bill_te" />
  <Button Name="tebillbtn" Text="changeBill" />
  <Button Name="__button73" Text="changeBill" />
  <TextLabel Name="sfullname" DataField="sfullname" />
  <HiddenField Name="stypeid" DataField="stypeid" />
  <XWGrid Name="grid" />
  <Button Name="other" Text="选择分支机构" />
  <Button Name="SetDefault" Text="doSetDefault" />
  <Button Name="btnAdd" Text="增加" />
  <Button Name="btnEdit" Text="编辑模版" />
  <Button Name="btnDeleted" Text="删除选中的一行" />
  <Button Name="btnCopy" Text="doCopy" />
</Form>
