<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sBtype" />
  <Label Name="PreTotal" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <CheckBox Name="ifshowred" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
  <Button Name="btnBill" Text="显示单据" />
</Form>
