<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="Subsite" />
  <DropDownEdit Name="PromoStylePtype" />
  <DropDownEdit Name="PromoStyleDiscount" />
  <CheckBox Name="State1" />
  <CheckBox Name="State2" Text="控制查询状态" />
  <CheckBox Name="State3" />
  <HPanel Name="zstatepanel" />
  <CheckBox Name="ZState1" />
  <CheckBox Name="ZState2" />
  <CheckBox Name="ZState3" />
  <DateEdit Name="StartDateB" />
  <DateEdit Name="StartDateE" />
  <DateEdit Name="EndDateB" />
  <DateEdit Name="EndDateE" />
  <DateEdit Name="CheckStart" />
  <DateEdit Name="CheckEnd" />
  <DateEdit Name="CheckerStart" />
  <DateEdit Name="CheckerEnddate" />
  <DateEdit Name="DeletedrStart" />
  <DateEdit Name="DeletedrEnd" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
