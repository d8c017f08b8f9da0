<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sBtype" />
  <CheckBox Name="ifshowred" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
  <Button Name="btnBill" Text="doShowBill" />
</Form>
