<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <CheckBox Name="ifshowred" />
  <CheckBox Name="ContainStop" />
  <Button Name="__button1" Text="doStat" />
  <Label Name="CurrQty" DataField="CurrQty" />
  <XWGrid Name="grid" />
  <Button Name="btnBill" Text="doShowBill" />
</Form>
