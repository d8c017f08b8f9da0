<Form>
  <XWSelectorEdit Name="Branch" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <CheckBox Name="ifshowred" />
  <Button Name="__button1" Text="doStat" />
  <Label Name="balance" />
  <XWGrid Name="grid">
    <Column DataField="total" />
    <Column DataField="yue" />
  </XWGrid>
  <Button Name="btnBill" Text="doShowBill" />
</Form>
