<Form>
  <Image Name="img1" />
  <Label Name="lb1" />
  <Label Name="lb2" />
  <Label Name="lb3" />
  <Label Name="lb4" />
  <Label Name="lb5" />
  <CheckBox Name="Begin_Box" />
  <CheckBox Name="Draft_Box" />
  <DropDownEdit Name="OrderBill_Box" />
  <DropDownEdit Name="PromoBill_Box" />
  <DropDownEdit Name="AQPriceBill_Box" />
  <DropDownEdit Name="ApplyGoods_Box" />
  <GraspButton Name="SysOk" Text="重新计算 确定" />
  <GraspCancelButton Name="SysCancel" />
</Form>
