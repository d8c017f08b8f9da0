<Form>
  <XWSelectorEdit Name="Branch" />
  <CheckBox Name="ifshowred" />
  <CheckBox Name="ifstop" />
  <CheckBox Name="ifxiaopiao" />
  <CheckBox Name="ifdraft" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sBtype" />
  <Button Name="__button1" Text="Validates the date range before querying" />
  <XWGrid Name="grid" />
  <Button Name="btnBill" Text="Opens the voucher of the selected receipt" />
</Form>
