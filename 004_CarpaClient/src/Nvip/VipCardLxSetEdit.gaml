<Form>
  <HiddenField Name="ntype" />
  <TextEdit Name="typename" />
  <NumberEdit Name="validdate" />
  <DropDownEdit Name="validtype" />
  <DropDownEdit Name="discounttype" />
  <HPanel Name="cardtypediscountpanel" />
  <NumberEdit Name="cardtypediscount" DataField="cardtypediscount" />
  <CheckBox Name="ifjf" Text="积分计算" DataField="ifjf" />
  <TextEdit Name="comment" />
  <TabPage Name="cent" />
  <DropDownEdit Name="jfgz" DataField="jfgz" />
  <Label Name="jfgzms" />
  <CheckBox Name="VipBirthDay" Text="doBirthChange" />
  <NumberEdit Name="VipBirthDayMultiple" />
  <CheckBox Name="VipDate" Text="doDateChange" />
  <DateEdit Name="StartTime" />
  <DateEdit Name="EndTime" />
  <NumberEdit Name="DateMultiple" />
  <CheckBox Name="IfCxIntegral" />
  <VPanel Name="levelup" />
  <DropDownEdit Name="typelevel" DataField="typelevel" />
  <NumberEdit Name="standardcent" DataField="standardcent" />
  <NumberEdit Name="deductcent" DataField="deductcent" />
  <Button Name="__button1" Text="确定" />
</Form>
