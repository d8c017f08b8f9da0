<Form>
  <HiddenField Name="btypeid" DataField="btypeid" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <DropDownEdit Name="orderState" DataField="orderState" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="ptypeFullName" />
  <XWSelectorEdit Name="btypeFullName" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
    <Column DataField="price" />
  </XWGrid>
  <Button Name="__button2" Text="doShowBill" />
</Form>
