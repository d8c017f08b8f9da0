<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sBtype" />
  <CheckBox Name="ifshowred" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
  <Button Name="btnBill" Text="Opens the source document of the selected row" />
</Form>
