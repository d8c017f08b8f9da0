<Form>
  <HiddenField Name="periodvalue" />
  <HiddenField Name="needadd" DataField="needadd" />
  <HiddenField Name="fperiod" DataField="fperiod" />
  <HiddenField Name="fyear" DataField="fyear" />
  <XWSelectorEdit Name="stypeFullName" />
  <TextLabel Name="stypeState" />
  <CheckBox Name="checkbill" Text="DoChange" />
  <VPanel Name="datePanel" />
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <Button Name="checkBtn" Text="检查" />
  <Button Name="__button1" Text="会计月反结账" />
  <Button Name="MonthProc" Text="doMonthProc" />
</Form>
