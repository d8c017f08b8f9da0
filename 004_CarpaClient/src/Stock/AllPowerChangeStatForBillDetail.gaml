<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <CheckBox Name="ifshowred" />
  <Button Name="__button1" Text="Same date checks as the other reports" />
  <Label Name="CurrQty" DataField="CurrQty" />
  <XWGrid Name="grid" />
  <Button Name="btnBill" Text="doShowBill" />
</Form>
