<Form>
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <TimeEdit Name="starttime" DataField="starttime" />
  <TimeEdit Name="endtime" DataField="endtime" />
  <CheckBox Name="ByBuisnessTime" Text="OnBuisnessTimeChange" />
  <CheckBox Name="ByBillTime" Text="OnBillTimeChange" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
